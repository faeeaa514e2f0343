using Cyrodor.UI.Core.API.Property.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// What a controller shows in the shared header: a title, or a centre element when the title
    /// is null, the side items and the header's visibility.
    /// </summary>
    public class HeaderComponents
    {
        public IUIElement CenterNavigationItem { get; set; }

        public IUIElement LeftNavigationItem { get; set; }

        public IUIElement RightNavigationItem { get; set; }

        public string Title { get; set; }

        public Visibility Visibility { get; set; } = Visibility.Visible;
    }
}
