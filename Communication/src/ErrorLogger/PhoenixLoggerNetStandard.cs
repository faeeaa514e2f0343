/*
 * Posts JSON log payloads over HTTP with a client obtained from an injected factory. Init must run
 * before SendLog. It stores the URL, registers client settings under the PhoenixLogger type key
 * and keeps a reusable holder for that key, and SendLog asks that holder for a client. SendLog
 * either returns true or throws. Failures are logged under the sk_communication category, except
 * non-success status codes, which surface only as SimpleHttpResponseException.
 */
namespace Communication.ErrorLogger
{
    using Exceptions;
    using Cyrodor.UI.Core.API.Network;
    using Cyrodor.UI.Core.API.Service;
    using System;
    using System.Collections.Immutable;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;

    public class PhoenixLoggerNetStandard : IPhoenixLoggerImplementor, IDisposable
    {
        private readonly InstanceHolder instanceHolder = new InstanceHolder();

        private readonly IHttpClientFactory httpClientFactory;
        private IHttpClientReusableHolder httpClientHolder;

        private string serverUrl;

        public PhoenixLoggerNetStandard(IHttpClientFactory httpClientFactory)
        {
            this.httpClientFactory = instanceHolder.Hold(httpClientFactory);
        }

        public void Dispose()
        {
        }

        public void Init(string url, ImmutableDictionary<string, string> headers, int timeOutSeconds)
        {
            this.serverUrl = url;
            var setup = new DefaultHttpClientSetup
            {
                Timeout = TimeSpan.FromSeconds(timeOutSeconds),
                DefaultHeaders = headers
            };

            // Settings are registered under the PhoenixLogger type before the next line requests
            // the holder for that same type.
            httpClientFactory.SetupClient<PhoenixLogger>(setup);

            this.httpClientHolder = instanceHolder.Hold(httpClientFactory.CreateReusableHolder<PhoenixLogger>());
        }

        public async Task<bool> SendLog(string jsonLogs)
        {
            try
            {
                var httpClient = httpClientHolder.GetHttpClient();
                // If Init has not run, httpClientHolder is null here, and the resulting exception
                // falls through to the last catch, which logs and rethrows it.
                HttpResponseMessage result = await httpClient.PostAsync(serverUrl, new StringContent(jsonLogs, Encoding.UTF8, "application/json")).ConfigureAwait(false);

                bool isSuccess = result.IsSuccessStatusCode;
                result.Dispose();

                if (isSuccess)
                {
                    return true;
                }
                // No path returns false. A non-success status such as 500 is reported only through
                // this exception, and the next catch rethrows it without logging.
                throw new SimpleHttpResponseException(result.StatusCode, "SendLog Error, url:" + serverUrl);
            }
            catch (SimpleHttpResponseException)
            {
                throw;
            }
            catch (WebException webException)
            {
                Cyrodor.UI.Core.API.Logging.Logs.Error("PhoenixLogger WebException SendLog failed " + webException.Message, "sk_communication");
                throw;
            }
            catch (TaskCanceledException cancelException)
            {
                Cyrodor.UI.Core.API.Logging.Logs.Error("PhoenixLogger TaskCanceledException SendLog failed " + cancelException.Message, "sk_communication");
                // An HttpClient timeout surfaces as TaskCanceledException, and callers receive it
                // as a WebException with Timeout status instead of the cancellation.
                throw new WebException("SendLog timeout", WebExceptionStatus.Timeout);
            }
            catch (Exception e)
            {
                Cyrodor.UI.Core.API.Logging.Logs.Error("PhoenixLogger SendLog failed " + e.Message, "sk_communication");
                throw;
            }
        }
    }
}
