/*
 * Exposes the tint color of a wrapped CyrodorMediaRouteButton through the cross-platform button
 * property interface, passing gets and sets straight to NativeView.
 */
using Cyrodor.Chromecast.Android.API.Component;
using Cyrodor.Chromecast.Core.API.View;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property;

namespace Cyrodor.Chromecast.Android.API.Property
{
    public class ChromecastButtonImp : DisposablePropertyImp<CyrodorMediaRouteButton>, IChromecastButtonPropertyImp
    {
        public Color TintColor
        {
            get 
            {
                return NativeView.TintColor;
            }

            set
            {
                // The button's setter both stores the color and rebuilds its tinted icon.
                NativeView.TintColor = value;
            }
        }
    }
}
