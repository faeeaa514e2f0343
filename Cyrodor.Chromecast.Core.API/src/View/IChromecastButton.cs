using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.Chromecast.Core.API.View {
    /// <summary>
    /// A UI element that opens the cast device chooser, with a tint for its icon.
    /// </summary>
    public interface IChromecastButton : IUIElement, IChromecastButtonProperty {
    }
}
