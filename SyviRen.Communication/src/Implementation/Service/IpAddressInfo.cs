/*
 * Caches the device's public IPv4 address, fetched once through the abstract GetIp, together with
 * a copy whose last number is replaced by 0. Reading either property before the cache is filled
 * returns an empty string and starts a background fetch; Initialize lets callers start and await
 * that fetch up front. The fetching flag keeps at most one fetch running, and a failed fetch
 * leaves the cache empty, so the next read tries again.
 */
using System;
using System.Text.RegularExpressions;
using SyviRen.Communication.API.Service;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;
using System.Threading.Tasks;

namespace SyviRen.Communication.Implementation.Service
{
    /// <summary>
    /// Provides the Ip4 address. It asynchronously queries an external ip provider and caches it.
    /// </summary>
    public abstract class IpAddressInfo : IIpAddressInfo, IDisposable
    {
        /// <summary>
        /// Subclasses use this as the HTTP timeout for the lookup.
        /// </summary>
        protected const double TIMEOUT_SECONDS = 5;

        private const string WHATS_MY_IP_URL = "https://ip-lookup.service.example/mobile/whatsmyip";

        private readonly IUIThreadQueue uiThread;

        private bool fetching;

        string ipV4Address;
        string ipV4AddressMasked;
        public string IpV4Address
        {
            get
            {
                if (string.IsNullOrEmpty(ipV4Address))
                {
                    // The fetch task is not awaited here, so the first read returns empty even
                    // when the fetch later succeeds.
                    FetchIp();
                    return string.Empty;
                }
                return ipV4Address;
            }
        }
        public string IpV4AddressMasked
        {
            get
            {
                if (string.IsNullOrEmpty(ipV4AddressMasked))
                {
                    FetchIp();
                    return string.Empty;
                }
                return ipV4AddressMasked;
            }
        }
        public string IpV6Address => string.Empty; //This doesnt currently work, and is largely presumed unneeded.

        protected IpAddressInfo(IUIThreadQueue uiThread)
        {
            this.uiThread = uiThread ?? throw new ArgumentNullException(nameof(uiThread));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public Task Initialize()
        {
            if (string.IsNullOrEmpty(ipV4Address))
            {
                return FetchIp();
            }
            return Task.CompletedTask;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected abstract Task<string> GetIp(string url);

        private async Task FetchIp()
        {
            // A call that finds a fetch in progress returns a completed task at once, so
            // Initialize can finish before the running fetch does.
            if (!fetching)
            {
                fetching = true;
                try
                {
                    ipV4Address = await GetIp(WHATS_MY_IP_URL);
                    // The pattern replaces the trailing run of digits, so a value ending in .45
                    // becomes one ending in .0; a result that does not end in a digit is kept
                    // unmasked.
                    ipV4AddressMasked = Regex.Replace(ipV4Address, "[0-9]+$", "0");
                }
                catch (Exception exception)
                {
                    Logs.Error("Unable to get ip address:" + exception.Message, "sk_communication");
                }
                fetching = false;
            }
        }
    }
}
