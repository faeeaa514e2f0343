/*
 * Sends requests to the karaoke mobile API and reports failures to the logger, leaving the actual
 * HTTP transport to a subclass through two abstract methods. The constructor fixes the request
 * headers and picks the server address from the configured API base. SendRequest builds each URI
 * from that address, posts the body and turns the outcome into a boolean. KaraokeVersionUpdate
 * posts product data and parses the reply as JSON.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.API.PhoenixLogs;
using SyviRen.Communication.API.Service;

namespace SyviRen.Communication.Implementation.Service
{
    public abstract class KmaCommunicator : IKmaCommunicator, IDisposable
    {
        protected const int TIMEOUT_SEC = 30;

        protected readonly IPhoenixLogger PhoenixLogger;

        private string serverUrl;

        /// <summary>
        /// Immutable, so subclasses can pass it to a client setup as default headers and it cannot
        /// change afterwards.
        /// </summary>
        protected ImmutableDictionary<string, string> Headers { get; }

        protected abstract Task<HttpStatusCode> SendRequest(string url, string body);
        protected abstract Task<HttpResponseMessage> SendRequestWithResponse(string url, Dictionary<string,string> data, HttpMethod method);

        protected KmaCommunicator(IPhoenixLogger phoenixLogger, IServerConfig serverConfig) 
        {
            PhoenixLogger = phoenixLogger ?? throw new ArgumentNullException(nameof(phoenixLogger));
            var headers = new Dictionary<string, string>
            {
                {  "KARAOKE-API-KEY", "<KARAOKE-API-KEY>" },
                { "Api-Version", "2.0" },
                { "app-client", serverConfig.ClientApp },
                { "app-version", serverConfig.ClientVersion },
                { "app-os", serverConfig.OsType },
                { "app-osVersion", serverConfig.OsType }
            };
            Headers = headers.ToImmutableDictionary();
            // This must run in the constructor, because BuildUri and KaraokeVersionUpdate both
            // prepend serverUrl.
            SetServerUrl(serverConfig);
        }

        /// <summary>
        /// Sends karaoke version update request and subsequently waits for answer and returns
        /// it as JObject.
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public async Task<JObject> KaraokeVersionUpdate(API.KmaUpdater.KaraokeProductVersion product)
        {
            var request = serverUrl + "/version";
            var data = new Dictionary<string, string>
            {
                {"productName", product.ProductName},
                {"productVersion", product.Version}
            };

            var message = await SendRequestWithResponse(request, data, HttpMethod.Post);
            // Only status 200 yields a result. Any other status throws with the reason phrase, and
            // JObject.Parse throws if the body is not a JSON object.
            if (message.StatusCode == HttpStatusCode.OK)
            {
                string json = await message.Content.ReadAsStringAsync();
                return JObject.Parse(json);
            }
            else
            {
                throw new Exception(message.ReasonPhrase);
            }
        }

        /// <summary>
        /// Sends kma post request with given parameters and returns true if succeeded or false if failed.
        /// </summary>
        /// <param name="requestData"></param>
        /// <returns> true if suceeded, false if failed</returns>
        public async Task<bool> SendRequest(KmaRequestData requestData)
        {
            // BuildUri runs outside the try block, so a malformed endpoint or server URL throws to
            // the caller instead of returning false.
            var uri = BuildUri(requestData.EndPoint, requestData.Query);

            try
            {
                var statusCode = await SendRequest(uri.AbsoluteUri, requestData.Body);

                // Only 200 counts as success; a 201 or 204 reply is logged with its status name
                // and returns false.
                if (statusCode != HttpStatusCode.OK)
                {
                    var logInfo = new LogHttpCommunicatorError
                    {
                        ErrorMessage = requestData.HttpErrorMessage,
                        StatusCode = statusCode.ToString(),
                        RequestPath = uri,
                        Query = requestData.Query
                    };

                    LogError(logInfo);
                }
                return statusCode == HttpStatusCode.OK;
            }
            catch (Exception exception)
            {
                // Any exception from the subclass transport, including a timeout, is logged with
                // its exception type and yields false.
                var message = $"Exception on request to {uri} : {exception.Message}";
                var logInfo = new LogHttpCommunicatorError
                {
                    ErrorMessage = message,
                    ErrorType = exception.GetType().ToString(),
                    RequestPath = uri,
                    Query = requestData.Query
                };

                LogError(logInfo);

                return false;
            } 

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Builds Uri 
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        private Uri BuildUri(string endpoint, string query)
        {
            // The endpoint is appended to the server address as text, so it needs its own leading
            // slash; Query then replaces any query part of the combined URL.
            var builder = new UriBuilder(serverUrl + endpoint)
            {
                Query = query
            };

            return builder.Uri;
        }

        private void LogError(ILogInfo logInfo)
        {
            this.PhoenixLogger.Log(logInfo);
        }

        private void SetServerUrl(IServerConfig serverConfig)
        {
            // The checks run in order on case-sensitive substrings, and the first match wins. An
            // API base containing both "stage" and "test" selects test, and one containing only
            // "TEST" or none of the words falls back to prod.
            var apiBase = serverConfig.ApiBase;
            var serverDomain = "prod";
            if (apiBase.Contains("test"))
            {
                serverDomain = "test";
            }
            else if (apiBase.Contains("dev"))
            {
                serverDomain = "dev";
            }
            else if (apiBase.Contains("stage"))
            {
                serverDomain = "stage";
            }

            // The chosen domain word becomes part of the host name.
            serverUrl = $"https://karaoke-mobile-api-{serverDomain}.service.example";
        }
    }
}
