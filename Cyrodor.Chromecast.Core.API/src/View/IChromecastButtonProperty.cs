/*
 * Tint color contract; ChromecastButton casts its implementor to this interface to get and set
 * TintColor.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.Chromecast.Core.API.View {
    public interface IChromecastButtonProperty {
        Color TintColor { get; set; }
    }
}
