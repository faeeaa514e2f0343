/*
 * Gathers log entries, stamps them with app context, network state and session, and posts them in
 * batches as JSON to a remote error endpoint. Log puts each entry on a CallQueuer, which hands
 * lists of entries to a callback that serializes them and sends them through a retry policy to
 * SendLog. Serialization drops null values, writes enums as names and leaves out any property
 * whose name is on the sensitive list. The constructor must run Init last, since Init sets the URL
 * and HTTP client that SendLog uses. Every held dependency is released together through the
 * instance holder on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Communication.AppServer;
using Communication.Exceptions;
using Communication.ErrorLogger.ErrorLogs;
using Communication.Galaxie;
using Communication.Galaxie.Request.Parameters;
using MobileAPI.Additions;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Network;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Service;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using MobileAPI.Model;

namespace Communication.ErrorLogger
{
    public class PhoenixLogger : IPhoenixLogger, IDisposable
    {
        /// <summary>
        /// Shared settings for every batch: null properties are omitted, enums are written as their
        /// names, and the contract resolver drops sensitive properties.
        /// </summary>
        public static readonly JsonSerializerSettings DEFAULT_JSON_SETTINGS = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            Converters = new List<JsonConverter>() { new StringEnumConverter() },
            ContractResolver = ShouldSerializeContractResolver.INSTANCE
        };

        protected const int TIME_OUT_SECONDS = 30;
        /// <summary>
        /// A single shared instance used when SetSessionInfo gets null; until SetSessionInfo is
        /// first called, entries carry a null SessionInfo, which serialization then leaves out.
        /// </summary>
        private static readonly SessionInfo EmptySessionInfo = new SessionInfo(null, null, null, null, null, null, null) { LoginIdentityId = "not connected" };
        private const int DELAY = 5000;
        private const int MAX_LOGS = 15;
        private const string PROD_URL = "https://logger-prod.example/logs/";
        private const string STAGE_URL = "https://logger-stage.example/logs/";

        /// <summary>
        /// Collects the injected services, the queue and the HTTP client holder so that Dispose
        /// releases them all in one call.
        /// </summary>
        private readonly InstanceHolder instanceHolder = new InstanceHolder();
        private readonly CallQueuer<ILogInfo> callQueuer;
        private readonly IConnectivityService connectivityService;
        private readonly IServerConfig serverConfig;
        private readonly IHttpClientFactory httpClientFactory;
        private SessionInfo sessionInfo;
        private IHttpClientReusableHolder httpClientHolder;
        private string serverUrl;

        public PhoenixLogger(
            IConnectivityService connectivityService,
            IUIThreadQueue uiThread,
            IServerConfig serverConfig,
            IHttpClientFactory httpClientFactory,
            IProductionBuild productionBuild)
        {
            this.connectivityService = instanceHolder.Hold(connectivityService);
            this.httpClientFactory = instanceHolder.Hold(httpClientFactory);
            instanceHolder.Hold(uiThread);
            this.serverConfig = instanceHolder.Hold(serverConfig);
            // The address is the production or staging base followed by the configured Product and
            // "/error", so a Product of "abc" on a staging build gives STAGE_URL + "abc/error".
            var serverUrl = (productionBuild.IsProductionBuild ? PROD_URL : STAGE_URL) + serverConfig.Product + "/error";
            var quickRetry = RetryFactory.CreatePhoenixLoggerRetryPolicy();

            // Batch timing and size are taken from DELAY (5000 ms) and MAX_LOGS (15).
            callQueuer = new CallQueuer<ILogInfo>
            {
                CallFrequencyMillis = DELAY,
                MaxDataToSend = MAX_LOGS,
                Call = dataList =>
                {
                    // The catch covers only what is thrown synchronously, such as a serialization
                    // failure; that batch is then logged locally and dropped by returning a
                    // completed task. A failed send instead surfaces through the task that is
                    // returned.
                    try
                    {
                        var json = JsonConvert.SerializeObject(dataList, Formatting.None, DEFAULT_JSON_SETTINGS);
                        // The JSON is built once per batch, and each retry posts the same string
                        // again.
                        return quickRetry.ExecuteAsync(() =>
                        {
                            var task = SendLog(json);
                            task.ConfigureAwait(false);
                            return task;

                        });
                    }
                    catch (Exception e)
                    {
                        Logs.Error("PhoenixLogger SendLog failed " + e.Message,
                            "sk_communication");

                        return Task.CompletedTask;
                    }
                },
                PutBackLogInQueueOnFailure = false,
                RetryPolicy = RetryFactory.DefaultBatchRetryPolicy
            };

            instanceHolder.Hold(callQueuer);

            Init(serverUrl, MakeHeaders(), TIME_OUT_SECONDS);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Mutates the given entry, overwriting any context it already had, so the network state
        /// and session are those at enqueue time and not at send time.
        /// </summary>
        public void Log(ILogInfo logInfo)
        {
            logInfo.AppContext = serverConfig;
            logInfo.NetworkStatus = GetNetworkStatus();
            logInfo.SessionInfo = sessionInfo;
            callQueuer.AddToQueue(logInfo, null);
        }

        /// <summary>
        /// A null argument stores the shared placeholder session, so later entries show "not
        /// connected" and never a stale session.
        /// </summary>
        public void SetSessionInfo(SessionInfo info)
        {
            if (info != null)
            {
                sessionInfo = info;
            }
            else
            {
                sessionInfo = EmptySessionInfo;
            }
        }

        /// <summary>
        /// The platform-specific hook runs before the held services and queue are disposed.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            PlatformDispose(disposing);
            instanceHolder.Dispose();
        }

        private static readonly List<string> SENSITIVE_LIST = new List<string>()
        {
            "email",
            "password",
            "pin_code",
            "username",
            "user_email",
            "user_name",
            "user_comment",
            "email_address",
            "old_password",
            "new_password",
            "purchase_data",
            "access_token",
            "authorization_code",
            "loginIdentityId"
        };

        /// <summary>
        /// The match is exact and case-sensitive on the serialized property name, so "email" is
        /// excluded but "Email" is not.
        /// </summary>
        private static bool CheckIsSensitive(string text)
        {
            foreach (var item in SENSITIVE_LIST)
            {
                if (text.Equals(item))
                {
                    return true;
                }
            }

            return false;
        }

        class ShouldSerializeContractResolver : DefaultContractResolver
        {
            public static readonly ShouldSerializeContractResolver INSTANCE = new ShouldSerializeContractResolver();

            protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member,
                MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                // The check is made once per member when the contract is built, and the resolver
                // is a single static instance.
                if (CheckIsSensitive(property.PropertyName))
                {
                    property.ShouldSerialize = instance => false;
                }

                return property;
            }
        }

        /// <summary>
        /// A connection that is neither Wifi nor Cellular is reported as Unknown, and no connection as
        /// NoConnection.
        /// </summary>
        private NetworkStatus GetNetworkStatus()
        {
            if (connectivityService.IsConnected)
            {
                if (connectivityService.CurrentConnectionType == NetworkConnectionType.Wifi)
                {
                    return NetworkStatus.Wifi;
                }
                else if (connectivityService.CurrentConnectionType == NetworkConnectionType.Cellular)
                {
                    return NetworkStatus.Cellular;
                }
                return NetworkStatus.Unknown;
            }
            return NetworkStatus.NoConnection;
        }

        /// <summary>
        /// These headers become the default headers of the client that Init sets up, so every post
        /// carries them.
        /// </summary>
        private ImmutableDictionary<string, string> MakeHeaders()
        {
            return new Dictionary<string, string>
            {
                ["apikey"] = "YOUR_API_KEY",
            }.ToImmutableDictionary();
        }

        /// <summary>
        /// Registers the client setup under the PhoenixLogger type and then creates a reusable
        /// holder from it, so the setup has to come first. It must run before any SendLog call,
        /// because it assigns serverUrl and httpClientHolder.
        /// </summary>
        public void Init(string url, ImmutableDictionary<string, string> headers, int timeOutSeconds)
        {
            this.serverUrl = url;
            httpClientFactory.SetupClient<PhoenixLogger>(new DefaultHttpClientSetup()
            {
                Timeout = TimeSpan.FromSeconds(timeOutSeconds),
                DefaultHeaders = headers,
            });
            httpClientHolder = instanceHolder.Hold(httpClientFactory.CreateReusableHolder<PhoenixLogger>());
        }

        /// <summary>
        /// Returns true only for a success status code and otherwise throws, so the retry policy
        /// and queue see every failure as an exception; it never returns false.
        /// </summary>
        public async Task<bool> SendLog(string jsonLogs)
        {
            Exception exception;
            try
            {
                var httpClient = httpClientHolder.GetHttpClient();
                var result = await httpClient.PostAsync(serverUrl, new StringContent(jsonLogs, Encoding.UTF8, "application/json")).ConfigureAwait(false);
                var isSuccess = result.IsSuccessStatusCode;
                result.Dispose();
                if (isSuccess) return true;
                // A non-success response becomes an exception that carries its status code, such
                // as 503.
                exception = new SimpleHttpResponseException(result.StatusCode, "SendLog Error, url:" + serverUrl);

            }
            catch (WebException webException)
            {
                exception = webException;
                Logs.Error(
                    "PhoenixLogger WebException SendLog failed " + webException.Message,
                    "sk_communication");
            }
            catch (TaskCanceledException cancelException)
            {
                // A timeout of the HttpClient, after the 30 seconds set in Init, arrives as
                // TaskCanceledException and is rethrown as a WebException with Timeout status.
                exception = new WebException("SendLog timeout", WebExceptionStatus.Timeout);
                Logs.Error(
                    "PhoenixLogger TaskCanceledException SendLog failed " + cancelException.Message,
                    "sk_communication");
            }
            catch (Exception e)
            {
                exception = e;
                Logs.Error(
                    "PhoenixLogger SendLog failed " + e.Message,
                    "sk_communication");
            }
            throw exception;
        }

        protected void PlatformDispose(bool disposing)
        {
        }
    }
}
