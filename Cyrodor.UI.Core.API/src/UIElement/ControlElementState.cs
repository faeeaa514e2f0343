/*
 * Control states that pick per-state colors in button styles: normal or pressed.
 */
namespace Cyrodor.UI.Core.API.UIElement
{
    public enum ControlElementState
    {
        Normal,
        Pressed
    }
}
