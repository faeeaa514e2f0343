/*
 * Resolves the MarketingCloudManager from the container without keeping the result, then resolves
 * the SKUI app and initializes it with that same container.
 */
using SyviRen.Core.MarketingCloud;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.Setup
{
    public static class AppCreator
    {
        public static void Init(IContainer container)
        {
            container.GetService<MarketingCloudManager>();

            SKUI cyrodorApp = container.GetService<SKUI>();
            cyrodorApp.Initialize(container);
        }
    }
}
