/*
 * Static holder for the headers WebClientImpl copies into each HTTP client it creates, plus a
 * shortcut that resolves IWebClient from the service locator.
 */
using Cyrodor.UI.Core.API.Service;
using System.Collections.Immutable;

namespace Cyrodor.UI.Core.API.Network
{
    public static class NetworkFactory
    {
        /// <summary>
        /// Read only when a client is created, so a later change does not reach clients that are
        /// already cached.
        /// </summary>
        public static IImmutableDictionary<string, string> DefaultHeaders
        {
            get;
            set;
        }

        public static IWebClient CreateWebClient()
        {
            return ServiceLocator.GetService<IWebClient>();
        }
    }
}
