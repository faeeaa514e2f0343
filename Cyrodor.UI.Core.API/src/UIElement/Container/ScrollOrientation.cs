/*
 * The direction a scroll container scrolls: horizontal or vertical.
 */
namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public enum ScrollOrientation
    {
        Horizontal,
        Vertical
    }
}
