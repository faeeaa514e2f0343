/*
 * Controls scrolling: a deceleration rate, an enable switch, and scrolling by an offset, to a
 * point, or to a given element, each call choosing smooth or immediate movement.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IScrollProperty
    {
        ScrollDecelerationRate ScrollDecelerationRate { get; set; }
        bool ScrollEnabled { get; set; }

        void ScrollBy(int dx, int dy, bool smoothScroll);
        void ScrollTo(int x, int y, bool smoothScroll);
        void ScrollToElement(IUIElement element, bool smoothScroll);
    }
}
