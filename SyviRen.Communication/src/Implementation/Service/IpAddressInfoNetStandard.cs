/*
 * Implements the IP lookup as a plain GET through the shared HTTP client factory and returns the
 * response body as the address text.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Cyrodor.UI.Core.API.Network;
using IUIThreadQueue = Cyrodor.UI.Core.API.Threading.IUIThreadQueue;

namespace SyviRen.Communication.Implementation.Service
{
    /// <summary>
    /// Default implementation Using Net Standard (for simple projects intented to be used directly form a
    /// .Net Core app).
    /// </summary>
    public class IpAddressInfoNetStandard : IpAddressInfo
    {
        private readonly IHttpClientFactory httpClientFactory;

        public IpAddressInfoNetStandard(IHttpClientFactory httpClientFactory, IUIThreadQueue uiThread) : base(uiThread)
        {
            this.httpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));

            // Registers the client setup under the IpAddressInfo key with the 5-second timeout;
            // GetIp must request the same key to get this setup.
            httpClientFactory.SetupClient<IpAddressInfo>(new DefaultHttpClientSetup
            {
                Timeout = TimeSpan.FromSeconds(TIMEOUT_SECONDS)
            });
        }

        protected override async Task<string> GetIp(string url)
        {
            // A fresh client is created and disposed for each lookup; a failed status surfaces as
            // an exception, which FetchIp logs.
            using (var httpClient = httpClientFactory.CreateHttpClient<IpAddressInfo>())
            {
                string res = await httpClient.GetStringAsync(url);
                return res;
            }
        }
    }
}
