/*
 * How quickly scrolling slows down: normal or fast.
 */
namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public enum ScrollDecelerationRate
    {
        Normal,
        Fast
    }
}
