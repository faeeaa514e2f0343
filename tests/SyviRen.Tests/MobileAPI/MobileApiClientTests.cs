/*
 * Exercises the generated MobileAPI client over real HTTP against a one-shot loopback server. The
 * tests cover the request method, path and headers, JSON parsing, how an error response or an
 * unreachable server maps to ApiException, and the batched DataLake log path through CallQueuer.
 * ConfigFor points a Configuration at the server's URL, with a 5000 timeout and the
 * KARAOKE-API-KEY header set.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MobileAPI.Additions;
using MobileAPI.Additions.Model;
using MobileAPI.Api;
using MobileAPI.Client;
using MobileAPI.Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SyviRen.Tests.MobileAPI
{
    public class MobileApiClientTests
    {
        /// <summary>
        /// Serves one request on 127.0.0.1 and records it.
        /// </summary>
        private sealed class OneRequestServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private readonly Task serving;

            /// <summary>
            /// Picks a free port, starts listening and begins serving at once. Serving awaits a
            /// single GetContextAsync, so only the first request gets an answer.
            /// </summary>
            public OneRequestServer(int status, string body)
            {
                Url = $"http://127.0.0.1:{FreePort()}/";
                listener.Prefixes.Add(Url);
                listener.Start();
                serving = ServeAsync(status, body);
            }

            public string Url { get; }
            public HttpListenerRequest Request { get; private set; }
            public string RequestBody { get; private set; }

            /// <summary>
            /// Waits for that one exchange to finish, failing with TimeoutException after ten
            /// seconds. Tests await it before reading Request so the recorded values are in place.
            /// </summary>
            public Task Served => serving.WaitAsync(TimeSpan.FromSeconds(10));

            private async Task ServeAsync(int status, string body)
            {
                var context = await listener.GetContextAsync();
                Request = context.Request;
                // The request body is read to the end before any part of the response is written.
                using (var reader = new StreamReader(context.Request.InputStream))
                    RequestBody = await reader.ReadToEndAsync();
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                // A fixed correlation ID, so a test can check that it is carried into
                // ApiException.
                context.Response.Headers["correlation-id"] = "corr-1";
                var bytes = Encoding.UTF8.GetBytes(body);
                await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                context.Response.Close();
            }

            public void Dispose() => listener.Close();
        }

        /// <summary>
        /// Binding to port 0 lets the operating system pick an unused port. The probe is stopped so
        /// the HttpListener can take that port.
        /// </summary>
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static Configuration ConfigFor(string url)
        {
            var configuration = new Configuration { BasePath = url, Timeout = 5000 };
            configuration.AddApiKey("KARAOKE-API-KEY", "key-1");
            return configuration;
        }

        [Fact]
        public async Task ApplicationConfigGet_SendsHeadersAndReadsJson()
        {
            using var server = new OneRequestServer(200, "{\"AdsConfig\":{\"TagBanner\":\"banner-tag\",\"BannerAdsDurationInSec\":30},\"IpAddress\":\"device-address\"}");
            var api = new ApplicationConfigApi(ConfigFor(server.Url));

            // apiVersion goes out as the Api-Version header, which the assertions below check.
            var config = await api.ApiApplicationConfigGetAsync(apiVersion: "3");
            await server.Served;

            Assert.Equal("GET", server.Request.HttpMethod);
            Assert.Equal("/api/ApplicationConfig", server.Request.Url.AbsolutePath);
            Assert.Equal("key-1", server.Request.Headers["KARAOKE-API-KEY"]);
            Assert.Equal("3", server.Request.Headers["Api-Version"]);
            Assert.Equal("banner-tag", config.AdsConfig.TagBanner);
            Assert.Equal(30, config.AdsConfig.BannerAdsDurationInSec);
            Assert.Equal("device-address", config.IpAddress);
        }

        [Fact]
        public async Task ServerError_BecomesApiExceptionWithCodeBodyAndCorrelationId()
        {
            using var server = new OneRequestServer(500, "{\"error\":\"boom\"}");
            var api = new ApplicationConfigApi(ConfigFor(server.Url));

            // A 500 status surfaces as ApiException carrying the status code, the raw response
            // body and the correlation-id header.
            var exception = await Assert.ThrowsAsync<ApiException>(() => api.ApiApplicationConfigGetAsync());

            Assert.Equal(500, exception.ErrorCode);
            Assert.Equal("{\"error\":\"boom\"}", exception.ErrorContent);
            Assert.Equal("corr-1", exception.CorrelationId);
        }

        [Fact]
        public async Task NoServer_BecomesApiExceptionWithCodeZero()
        {
            // The port is freed by FreePort and nothing listens on it, so the connection fails
            // before any HTTP status exists and ErrorCode is 0.
            var api = new ApplicationConfigApi(ConfigFor($"http://127.0.0.1:{FreePort()}/"));

            var exception = await Assert.ThrowsAsync<ApiException>(() => api.ApiApplicationConfigGetAsync());

            Assert.Equal(0, exception.ErrorCode);
        }

        /// <summary>
        /// A fixed event type and document, so the assertions can find them inside the posted
        /// batch.
        /// </summary>
        private class LogTestEvent : DataLakeLog
        {
            public LogTestEvent() : base("TestEvent", new JObject { ["song"] = "s1" }) { }
        }

        [Fact]
        public async Task QueuedLog_IsPostedAsBatchAndCallbackGetsNull()
        {
            using var server = new OneRequestServer(200, "");
            var api = new BatchLogDataLakeApi(ConfigFor(server.Url))
            {
                GetConnectionType = () => ConnectionType.Wifi,
                GetSessionInfo = () => new SessionInfo("id-1", null, null, null, null, null, null)
            };
            // Call posts whatever events have been queued as one BatchLogData with a fixed header
            // and timestamp text. The 10 ms frequency makes the batch go out quickly in the test.
            api.CallQueuer = new CallQueuer<EventData>
            {
                CallFrequencyMillis = 10,
                Call = events => api.ApiBatchLogDataLakePostWithHttpInfoAsync(new BatchLogData(new HeaderInfo { AppBuild = "1.0" }, "now", events))
            };
            var sent = new TaskCompletionSource<Exception>();

            // The callback receives null on success or the exception on failure; SetResult
            // completes the task with that value.
            api.QueueLog(new LogTestEvent(), e => sent.SetResult(e));

            Assert.Null(await sent.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            // The server records the request before it answers, so Request and RequestBody are set
            // once the callback has reported success.
            Assert.Equal("POST", server.Request.HttpMethod);
            Assert.Equal("/api/BatchLogDataLake", server.Request.Url.AbsolutePath);
            var body = JObject.Parse(server.RequestBody);
            Assert.Equal("1.0", (string)body["HeaderInfo"]["AppBuild"]);
            // The single queued event is the first in the batch. Its ConnectionType and
            // SessionInfo come from the GetConnectionType and GetSessionInfo delegates set on the
            // api.
            var sentEvent = body["Events"][0];
            Assert.Equal("TestEvent", (string)sentEvent["EventType"]);
            Assert.Equal("Wifi", (string)sentEvent["ConnectionType"]);
            Assert.Equal("s1", (string)sentEvent["Document"]["song"]);
            Assert.Equal("id-1", (string)sentEvent["SessionInfo"]["LoginIdentityId"]);
        }
    }
}
