/*
 * Configures the Chromecast context with a cast app id chosen by brand and build type, plus a
 * fixed communication namespace for the IMA cast channel. The build flag and context come from the
 * constructor, are registered with an InstanceHolder, and are released and cleared by Dispose, so
 * InitChromecast has to run before Dispose.
 */
using Communication.Galaxie;
using Cyrodor.Chromecast.Context;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.Setup
{
    public class ChromecastAppIdInitializer : IChromecastAppIdInitializer
    {
        private readonly InstanceHolder instanceHolder;

        private IChromecastContext chromecastContext;
        private IProductionBuild productionBuild;

        public ChromecastAppIdInitializer(IProductionBuild productionBuild,
            IChromecastContext chromecastContext)
        {
            instanceHolder = new InstanceHolder();

            this.productionBuild = instanceHolder.Hold(productionBuild);
            this.chromecastContext = instanceHolder.Hold(chromecastContext);
        }

        public void Dispose()
        {
            instanceHolder?.Dispose();

            productionBuild = null;
            chromecastContext = null;
        }

        public void InitChromecast()
        {
            string appId;

            // Only Sk picks the Sk ids; any other brand gets the Sellezo ids.
            if (AppType.Brand == AppBrand.Cyrodor)
            {
                // Within each brand, IsProductionBuild selects the production id and its absence
                // the development id.
                appId = productionBuild.IsProductionBuild ? "YOUR_SK_PRODUCTION_CAST_APP_ID" : "YOUR_SK_DEVELOPMENT_CAST_APP_ID";
            }
            else
            {
                appId = productionBuild.IsProductionBuild ? "YOUR_SELLEZO_PRODUCTION_CAST_APP_ID" : "YOUR_SELLEZO_DEVELOPMENT_CAST_APP_ID";
            }

            chromecastContext.AppId = appId;
            chromecastContext.CommunicationNamespace = "urn:x-cast:com.google.ads.ima.cast";
        }
    }
}
