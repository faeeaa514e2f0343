using Cyrodor.UI.Core.API.Threading;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Cyrodor.UI.Core.API.Network
{
    /// <summary>
    /// Builds plain or per-type configured HttpClients and hands out holders that reuse one client
    /// per type.
    /// </summary>
    public class HttpClientFactory : IHttpClientFactory
    {
        /// <summary>
        /// Keyed by the marker type passed to SetupClient&lt;T&gt;, and only one setup per type is
        /// kept.
        /// </summary>
        private readonly Dictionary<Type, DefaultHttpClientSetup> defaultSettings = new Dictionary<Type, DefaultHttpClientSetup>();
        private readonly IWorkerThreadQueue threadQueue;

        public HttpClientFactory(IThreads threads)
        {
            this.threadQueue = threads.Worker;
        }

        /// <summary>
        /// Creates a new HttpClient instance.
        /// </summary>
        /// <returns>The http client.</returns>
        public HttpClient CreateHttpClient()
        {
            return new HttpClient();
        }

        /// <summary>
        /// Creates http client for the specified type T.
        /// </summary>
        /// <returns>The http client instance based on type T configuration.</returns>
        public HttpClient CreateHttpClient<T>()
        {
            HttpClient httpClient = new HttpClient();

            // A type that was never set up yields a client with HttpClient defaults.
            defaultSettings.TryGetValue(typeof(T), out DefaultHttpClientSetup defaultSettingsVal);
            if (defaultSettingsVal != null)
            {
                ApplySettingsToHttpClient(httpClient, defaultSettingsVal);
            }

            return httpClient;
        }

        /// <summary>
        /// Creates the reusable holder.
        /// </summary>
        /// <returns>The http client reusable holder.</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public IHttpClientReusableHolder CreateReusableHolder<T>()
        {
            // Each call returns a new holder, so reuse only holds within one holder.
            return new HttpClientReusableHolder<T>(this, this.threadQueue);
        }

        /// <summary>
        /// Setups any http client created by CreateHttpClient() method. This method can be invoked to define default
        /// configuration per Type T basis. Similar to how the Retrofit or others work. Client will be created based on
        /// the provided setting during the creation.
        /// </summary>
        /// <param name="setup">Setup.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void SetupClient<T>(DefaultHttpClientSetup setup)
        {
            // Replaces any earlier setup for T, and only clients created after this call see it.
            defaultSettings[typeof(T)] = setup;
        }

        /// <summary>
        /// Timeout is always overwritten, so a setup must carry a usable Timeout value.
        /// </summary>
        private static void ApplySettingsToHttpClient(HttpClient client, DefaultHttpClientSetup setting)
        {
            client.Timeout = setting.Timeout;

            if (setting.BaseUri != null)
            {
                client.BaseAddress = setting.BaseUri;
            }

            if (setting.DefaultHeaders != null)
            {
                foreach (var kv in setting.DefaultHeaders)
                {
                    // TryAddWithoutValidation skips header format checks, and a header that is
                    // rejected is dropped silently.
                    client.DefaultRequestHeaders.TryAddWithoutValidation(kv.Key, kv.Value);
                }
            }

            if (setting.Authentication != null)
            {
                // Applied after the default headers, so it replaces any Authorization entry among
                // them.
                client.DefaultRequestHeaders.Authorization = setting.Authentication;
            }
        }
    }
}
