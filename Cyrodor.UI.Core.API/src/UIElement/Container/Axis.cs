/*
 * The two axes, used for example to pick which dimension a dimension ratio constrains.
 */
namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public enum Axis
    {
        Horizontal,
        Vertical
    }
}
