/*
 * Sends one GET or POST per GetResponse call and reports the result through a promise. The promise
 * is fulfilled with a wrapped HttpResponseMessage on a success status and failed with a message
 * otherwise. HTTP clients come from a static cache shared by every instance and keyed by timeout
 * in milliseconds, so requests with equal timeouts reuse one client. A timed-out request evicts
 * its client from the cache, and DestroyHttpClients empties the cache and disposes every client in
 * it.
 */
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Cyrodor.UI.Core.API.Network
{
    class WebClientImpl : IWebClient
    {
        public string ContentType { get; set; }

        public string CorrelationID { get; set; }

        public byte[] DataToSend { get; set; }

        public WebClientMethod Method { get; set; }

        public bool Synchronous { get; set; }

        public long Timeout { get; set; }

        public Uri Uri { get; set; }
        
        /// <summary>
        /// Guarded by locking on the dictionary itself in every method that touches it.
        /// </summary>
        internal static readonly Dictionary<long, IHttpClient> HTTP_CLIENTS = new Dictionary<long, IHttpClient>();

        /// <summary>
        /// Returns the promise at once; PostMessage settles it later, or before this returns when
        /// Synchronous is set.
        /// </summary>
        public Promise<IWebResponse, string> GetResponse()
        {
            var promise = new Promise<IWebResponse, string>();
            PostMessage(promise);
            return promise;
        }

        internal static void DestroyHttpClients()
        {
            lock(HTTP_CLIENTS)
            {
                // Clients are copied and the cache cleared before disposal, so a failure in one
                // Dispose is logged and the remaining clients are still disposed.
                var items = HTTP_CLIENTS.Values.ToList();
                HTTP_CLIENTS.Clear();

                foreach(var httpClient in items)
                {
                    try
                    {
                        httpClient.Dispose();
                    }
                    catch (Exception e)
                    {
                        Logs.Critical("DestroyHttpClient: Dispose httpclient failed with: " + e.Message, "cyrodor_network");
                    }
                }
            }
        }

        /// <summary>
        /// Builds a client only on a cache miss. For example, the first request with Timeout 30000
        /// creates a client with a 30-second timeout and the current default headers, and every
        /// later 30000 request gets that same client.
        /// </summary>
        private static IHttpClient MakeHttpClient(long timeoutInMs)
        {
            IHttpClient httpClient;

            lock (HTTP_CLIENTS)
            {
                if (!HTTP_CLIENTS.TryGetValue(timeoutInMs, out httpClient))
                {
                    httpClient = ServiceLocator.GetService<IHttpClient>();

                    httpClient.Timeout = TimeSpan.FromMilliseconds(timeoutInMs);
                    HTTP_CLIENTS.Add(timeoutInMs, httpClient);

                    var defaultHeaders = NetworkFactory.DefaultHeaders;

                    if (defaultHeaders != null)
                    {
                        HttpRequestHeaders defaultRequestHeaders = httpClient.DefaultRequestHeaders;

                        foreach (var kv in defaultHeaders)
                        {
                            // TryAddWithoutValidation stores header values as given, without
                            // HttpClient's format checks.
                            defaultRequestHeaders.TryAddWithoutValidation(kv.Key, kv.Value);
                        }
                    }
                }
            }

            return httpClient;
        }

        private async void PostMessage(Promise<IWebResponse, string> promise)
        {
            IHttpClient httpClient = MakeHttpClient(Timeout);
            try
            {
                Task<HttpResponseMessage> task;
                if (Method == WebClientMethod.Post)
                {
                    // A null DataToSend, or a ContentType that fails header validation, throws
                    // here and lands in the general catch, which fails the promise.
                    var data = new ByteArrayContent(DataToSend);
                    data.Headers.Add("Content-Type", ContentType);
                    // The correlation-id header is sent only when a value is set.
                    if (!string.IsNullOrEmpty(CorrelationID))
                    {
                        data.Headers.Add("correlation-id", CorrelationID);
                    }
                    task = httpClient.PostAsync(Uri, data);
                }
                else
                {
                    task = httpClient.GetAsync(Uri);
                }

                HttpResponseMessage result;
                if (Synchronous)
                {
                    // Blocks the calling thread until the response arrives.
                    result = task.Result;
                }
                else
                {
                    result = await task;
                }

                // A non-success status throws here, so the promise fails with the message and
                // stack trace instead of being fulfilled.
                result.EnsureSuccessStatusCode();
                // The wrapper takes ownership of the response and disposes it when the caller
                // disposes the wrapper.
                promise.Fulfill(new HttpResponseWrapper(result));
            }
            catch (TaskCanceledException ex)
            {
                Logs.Critical("PostMessage TaskCanceledException: " + ex.Message, "cyrodor_network");
                // A timeout drops this client from the cache, so the next request builds a new one;
                // it is not disposed here, as other requests may still be using it.
                lock (HTTP_CLIENTS)
                {
                    IHttpClient cached;
                    if (HTTP_CLIENTS.TryGetValue(Timeout, out cached) && ReferenceEquals(cached, httpClient))
                    {
                        HTTP_CLIENTS.Remove(Timeout);
                    }
                }
                promise.Fail(ex.Message);
            }
            catch (Exception ex)
            {
                Logs.Critical("PostMessage Exception: " + ex.Message, "cyrodor_network");
                Logs.Critical("PostMessage: stack" + ex.StackTrace, "cyrodor_network");
                // Both the message and the stack trace go into the failure text handed to the
                // promise's consumer.
                promise.Fail("PostMessage Exception: " + ex.Message + "\nPostMessage: stack" + ex.StackTrace);
            }
        }
    }
}
