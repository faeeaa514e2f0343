using Cyrodor.Chromecast.Core.API.Constants;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.Chromecast.Core.API.View {
    /// <summary>
    /// <see cref="IChromecastButton"/> implementation.
    /// </summary>
    public class ChromecastButton : UIElement, IChromecastButton {
        /// <summary>
        /// Created once in the constructor and never replaced, so every TintColor read or write
        /// goes to the same platform implementor.
        /// </summary>
        private readonly IChromecastButtonPropertyImp chromecastButtonImp;

        /// <summary>
        /// Creates an instance of the chromecast button.
        /// </summary>
        public ChromecastButton() {
            // Passing this lets the factory bind the implementor to this button; the factory must
            // have an implementation registered for IChromecastButtonPropertyImp.
            chromecastButtonImp = PropertyImplementorFactory.Instance.MakeProperty<IChromecastButtonPropertyImp>(this);
        }

        /// <summary>
        /// Cast to IChromecastButtonProperty because TintColor is reached through that interface,
        /// not through the Imp type directly.
        /// </summary>
        public Color TintColor {
            get => ((IChromecastButtonProperty)chromecastButtonImp).TintColor;
            set => ((IChromecastButtonProperty)chromecastButtonImp).TintColor = value;
        }
    }

    /// <summary>
    /// Placeholder for <see cref="IChromecastButton"/> implementation.
    /// </summary>
    public class FakeChromecastButton : UIElement, IChromecastButton {
        /// <summary>
        /// Reads always return null and writes are dropped, so callers must accept a null colour
        /// from this type.
        /// </summary>
        public Color TintColor { get => null; set { } }
    }
}
