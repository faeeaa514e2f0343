/*
 * Registers Chromecast support once: a singleton context in the container, a property implementor
 * for ChromecastButton, and a builder that makes a white-tinted media route button tied to the
 * current activity.
 */
using System.Collections.Generic;
using Android.Gms.Cast.Framework;
using Cyrodor.Chromecast.Android.API.Component;
using Cyrodor.Chromecast.Context;
using Cyrodor.Chromecast.Android.API.Property;
using Cyrodor.Chromecast.Core.API.View;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Service;

namespace Cyrodor.Chromecast.Android.API.Factory {
    public static class ChromecastFactorySetup {
        private static bool _initialized;
        public static void Setup(IContainer container) {
            // Later calls return at once, leaving the container and factories as they are.
            if (!_initialized) {
                _initialized = true;
                container.Register<IChromecastContext, ChromecastContext>(Scope.Singleton);

                PropertyImplementorFactory.Instance.AddProperty<IChromecastButtonPropertyImp>(typeof(ChromecastButton), delegate {
                    return new ChromecastButtonImp();
                });

                ComponentImplementorFactory.Instance.AddComponent(typeof(ChromecastButton), delegate(Dictionary<string, object> info) {
                    // The info argument is unused. The activity is looked up each time a button is
                    // built, not at setup, so one must exist then.
                    CyrodorMediaRouteButton cyrodorMediaRouteButton = new CyrodorMediaRouteButton(container.GetService<IActivityService>().Activity) {
                        TintColor = Color.WHITE
                    };
                    // Hands the button to the Cast framework so it can pick routes before being
                    // returned.
                    CastButtonFactory.SetUpMediaRouteButton(container.GetService<IActivityService>().Activity, cyrodorMediaRouteButton);
                    return cyrodorMediaRouteButton;
                });
            }
        }
    }
}
