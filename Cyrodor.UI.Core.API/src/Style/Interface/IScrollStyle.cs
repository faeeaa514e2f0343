/*
 * Scroll container style: hide the scroll bar and allow or block overscroll.
 */
namespace Cyrodor.UI.Core.API.Style.Interface
{
    public interface IScrollStyle: IUIElementStyle
    {
        bool HideScrollBar { get; set; }
        bool OverscrollEnabled { get; set; }
    }
}
