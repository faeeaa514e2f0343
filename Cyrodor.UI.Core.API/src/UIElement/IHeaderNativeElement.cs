/*
 * Native header element holding settable left and right container elements.
 */
namespace Cyrodor.UI.Core.API.UIElement
{
    public interface IHeaderNativeElement
    {
        IUIElement LeftContainer { get; set; }
        IUIElement RightContainer { get; set; }
    }
}
