/*
 * Collects log events in memory and sends them in batches over the network, and separately
 * downloads a tag JSON document. KmaLogger.QueueLog builds an enriched record and adds it to a
 * locked list. Each caller awaits one shared completion task, which is set to true once a send
 * leaves the list empty. A timer calls TrySendLogs, which sends up to 100 records at a time and
 * puts a failed batch back at the front. PhoenixLogger queues log infos the same way, sends up to
 * 15 per batch through the abstract SendLog, and its NetStandard subclass posts them as JSON with
 * sensitive-named properties left out. TagManagerDataFetcher turns any failure into a null result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Plugin.Connectivity.Abstractions;
using SyviRen.Communication.API;
using SyviRen.Communication.API.KmaLogs;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.API.PhoenixLogs;
using SyviRen.Communication.API.Service;
using Cyrodor.UI.Core;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Network;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

#pragma warning disable CS0618 // Type or member is obsolete

namespace SyviRen.Communication.Implementation.Service
{
    #region KmaLogger

    /// <summary>
    /// Batches data-lake events and sends them through the communicator, retrying on the timer
    /// until a send succeeds.
    /// </summary>
    public class KmaLogger : IKmaLogger
    {
        /// <summary>
        /// Used with the invariant culture for EventTime and ClientSendTime; because both come from
        /// DateTimeOffset.UtcNow, the zzz part is always +00:00.
        /// </summary>
        public const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss zzz";
        /// <summary>
        /// Delay in milliseconds (30 seconds), assigned again before every timer start in QueueLog.
        /// </summary>
        private const int BATCH_DELAY = 30000;
        /// <summary>
        /// Caps one request; 250 queued records go out as 100, 100, then 50 over successive sends.
        /// </summary>
        private const int MAX_NUMBER_OF_LOGS_PER_SEND = 100;

        /// <summary>
        /// Pending records in send order; this list is also the lock that guards
        /// taskCompletionSource.
        /// </summary>
        private readonly List<JsonDataLakeLog> batchLogs = new List<JsonDataLakeLog>();
        private readonly IAdvertisingInfo advertisingInfo;
        private readonly IConnectivityService connectivityService;
        private readonly IGetSession getSession;
        private readonly IKmaCommunicator kmaCommunicator;
        private readonly BatchLogTimer timer;
        private readonly IKmaHeaders kmaHeaders;
        /// <summary>
        /// Everything passed to Hold here is disposed along with the logger, through Dispose(bool).
        /// </summary>
        private readonly InstanceHolder instanceHolder = new InstanceHolder();
        /// <summary>
        /// Null when no caller is waiting; otherwise shared by every QueueLog call since the last
        /// full drain.
        /// </summary>
        private TaskCompletionSource<bool> taskCompletionSource;

        public KmaLogger(
            IGetSession getSession,
            IConnectivityService connectivityService,
            IAdvertisingInfo advertisingInfo,
            IUIThreadQueue uiThread,
            IKmaHeaders kmaHeaders,
            IKmaCommunicator kmaCommunicator)
        {
            this.getSession =
                instanceHolder.Hold(getSession);
            this.connectivityService =
                instanceHolder.Hold(connectivityService);
            this.advertisingInfo =
                instanceHolder.Hold(advertisingInfo);
            // The UI queue is not kept in a field; it is held here for disposal and passed on to
            // the timer.
            instanceHolder.Hold(uiThread);
            this.kmaHeaders =
                instanceHolder.Hold(kmaHeaders);
            this.kmaCommunicator =
                instanceHolder.Hold(kmaCommunicator);

            // The timer is created last, so TrySendLogs never runs before the other fields are
            // set.
            timer = instanceHolder.Hold(
                new BatchLogTimer(connectivityService, uiThread));
            timer.DelayInMS = BATCH_DELAY;
            timer.ActionToExecute = TrySendLogs;
        }

        #region IDisposable

        /// <summary>
        /// The disposing flag is ignored; the holder is disposed on every call.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            instanceHolder.Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// CreateLog is awaited before taking the lock, because C# does not allow await inside a
        /// lock block. The returned task completes only when TrySendLogs sets it to true after a
        /// send leaves the list empty; it stays pending while sends keep failing.
        /// </summary>
        public async Task<bool> QueueLog(DataLakeLog dataLakeLog)
        {
            JsonDataLakeLog dataLakeLogInfo = await CreateLog(dataLakeLog);
            Task<bool> result = null;
            lock (batchLogs)
            {
                // The first record after a full drain starts a new completion source, and later
                // callers join it until the next drain.
                if (taskCompletionSource == null)
                {
                    taskCompletionSource = new TaskCompletionSource<bool>();
                }

                result = taskCompletionSource.Task;
                batchLogs.Add(dataLakeLogInfo);
            }

            // The delay is set to 30 seconds again before the timer is restarted.
            timer.DelayInMS = BATCH_DELAY;
            timer.Start();
            return await result;
        }

        private async Task<JsonDataLakeLog> CreateLog(
            DataLakeLog dataLakeLog)
        {
            // Fills only the advertising id that matches the running platform; on Android Gaid may
            // be set and Idfa is "", and on iOS the reverse.
            string connectionType = GetConnectionType().ToString();
            string gaid = await GetAdId(Platform.Android);
            string idfa = await GetAdId(Platform.iOS);

            // EventTime is a UTC time, while UtcOffset is the device's local offset (for example
            // "+02:00"), so the receiver can recover local time.
            return new JsonDataLakeLog
            {
                ConnectionType = connectionType,
                SessionInfo = getSession.SessionInfo,
                Gaid = gaid,
                Idfa = idfa,
                EventTime = DateTimeOffset.UtcNow.ToString(
                    DATE_FORMAT,
                    System.Globalization.CultureInfo.InvariantCulture),
                EventType = dataLakeLog.EventName,
                UtcOffset = DateTime.Now.ToString(
                    "zzz",
                    System.Globalization.CultureInfo.InvariantCulture),
                Document = dataLakeLog.Data,
            };
        }

        /// <summary>
        /// Returns "" when the platform differs, when advertising info is not ready, or when
        /// tracking is disabled.
        /// </summary>
        private async Task<string> GetAdId(Platform platform)
        {
            if (DeviceUtils.Platform == platform)
            {
                if (await advertisingInfo.IsReady() &&
                    advertisingInfo.TrackingEnabled)
                {
                    return advertisingInfo.AdvertisingId;
                }
            }

            return "";
        }

        /// <summary>
        /// Wi-Fi is checked first, so a device reporting both Wi-Fi and cellular counts as WiFi;
        /// neither gives Other.
        /// </summary>
        private ConnectionType GetConnectionType()
        {
            ConnectionType connectionType = ConnectionType.Other;
            if (connectivityService.IsConnectedWifi)
            {
                connectionType = ConnectionType.WiFi;
            }
            else if (connectivityService.IsConnectedCellular)
            {
                connectionType = ConnectionType.Cellular;
            }

            return connectionType;
        }

        /// <summary>
        /// Takes up to 100 records from the front under the lock, sends them without holding it,
        /// and on failure puts them back at index 0. That keeps them ahead of anything queued
        /// during the send. An empty list still calls SendLogs, which returns true without making a
        /// request.
        /// </summary>
        private async Task<bool> SendBatchLogs()
        {
            List<JsonDataLakeLog> dataLakeLogs;
            lock (batchLogs)
            {
                if (batchLogs.Count > 0)
                {
                    int count = Math.Min(
                        batchLogs.Count,
                        MAX_NUMBER_OF_LOGS_PER_SEND);
                    dataLakeLogs = batchLogs.GetRange(0, count);
                    batchLogs.RemoveRange(0, count);
                }
                else
                {
                    dataLakeLogs = new List<JsonDataLakeLog>();
                }
            }

            bool result = await SendLogs(dataLakeLogs);
            if (!result)
            {
                lock (batchLogs)
                {
                    batchLogs.InsertRange(0, dataLakeLogs);
                }
            }
            return result;
        }

        /// <summary>
        /// Timer callback that runs one send and then decides what happens next. After a failure
        /// the timer is restarted. After a success it either completes the waiting callers or, if
        /// records remain, sends again at once when connected, or else restarts the timer.
        /// </summary>
        private async void TrySendLogs()
        {
            if (await SendBatchLogs())
            {
                bool hasMore = false;
                TaskCompletionSource<bool> logsCompletedTask = null;
                // check if we need to send more logs in queue
                lock (batchLogs)
                {
                    hasMore = batchLogs.Count > 0;
                    if (!hasMore)
                    {
                        // The source is detached under the lock, so a QueueLog call made after
                        // this point creates a fresh one and is not completed by this drain.
                        logsCompletedTask = taskCompletionSource;
                        taskCompletionSource = null;
                    }
                }
                // Completed outside the lock, so continuations of awaiting callers do not run
                // while batchLogs is locked.
                logsCompletedTask?.TrySetResult(true);

                if (hasMore)
                {
                    // try to send more
                    if (connectivityService.IsConnected)
                    {
                        TrySendLogs();
                    }
                    else
                    {
                        // if it's not, start the timer again
                        timer.Start();
                    }
                }
            }
            else
            {
                timer.Start();
            }
        }

        /// <summary>
        /// Wraps the batch with the headers and the send time, serializes it with default
        /// Newtonsoft settings, and returns the communicator's success flag for the request. An
        /// empty list counts as success.
        /// </summary>
        private Task<bool> SendLogs(List<JsonDataLakeLog> logs)
        {
            if (logs.Count > 0)
            {
                // HeaderInfo is serialized through the IKmaHeaders instance, so the body carries
                // whatever public properties that object exposes.
                BatchLogData json = new BatchLogData
                {
                    HeaderInfo = kmaHeaders,
                    ClientSendTime = DateTimeOffset.UtcNow.ToString(
                        DATE_FORMAT,
                        System.Globalization.CultureInfo.InvariantCulture),
                    Events = logs,
                };

                string body = Newtonsoft.Json.JsonConvert.SerializeObject(
                    json);
                KmaRequestData requestData = new KmaRequestData
                {
                    EndPoint = "/api/BatchLogDataLake",
                    Query = "",
                    Body = body,
                    HttpErrorMessage = "Batch logs failed"
                };

                return kmaCommunicator.SendRequest(requestData);
            }
            else
            {
                return Task.FromResult(true);
            }
        }
    }

    #region JsonDataLakeLog

    /// <summary>
    /// Request body for one batch POST; property names are written as declared, because SendLogs
    /// uses default serializer settings.
    /// </summary>
    public class BatchLogData
    {
        public IKmaHeaders HeaderInfo { get; set; }

        public string ClientSendTime { get; set; }

        public List<JsonDataLakeLog> Events { get; set; }
    }

    /// <summary>
    /// One queued event, fully built by CreateLog at queue time, so connection type and session
    /// reflect that moment rather than the send time.
    /// </summary>
    public class JsonDataLakeLog
    {
        public string ConnectionType { get; set; }

        public JObject Document { get; set; }

        public string EventTime { get; set; }

        public string EventType { get; set; }

        public string UtcOffset { get; set; }

        public string Gaid { get; set; }

        public string Idfa { get; set; }

        public SessionInfo SessionInfo { get; set; }
    }

    #endregion

    #endregion

    #region PhoenixLogger

    /// <summary>
    /// Queues error log infos, stamps them with app, network and session context, and sends them in
    /// timed batches through the subclass's SendLog.
    /// </summary>
    public abstract class PhoenixLogger : IPhoenixLogger
    {
        /// <summary>
        /// Enums are written as names, null properties are omitted, and properties whose JSON name
        /// is in SENSITIVE_LIST are never written.
        /// </summary>
        public static readonly JsonSerializerSettings DEFAULT_JSON_SETTINGS =
            new JsonSerializerSettings
            {
                Converters =
                    new List<JsonConverter> { new Newtonsoft.Json.Converters.StringEnumConverter() },
                NullValueHandling = NullValueHandling.Ignore,
                ContractResolver = ShouldSerializeContractResolver.INSTANCE,
            };

        protected const int TIME_OUT_SECONDS = 30;

        /// <summary>
        /// Timer delay in milliseconds (5 seconds) between send attempts.
        /// </summary>
        private const int DELAY = 5000;
        /// <summary>
        /// Batch size; 40 queued logs go out as 15, 15 and 10.
        /// </summary>
        private const int MAX_LOGS = 15;
        private const string PROD_URL = "https://logger-prod.example/logs/";
        private const string STAGE_URL = "https://logger-stage.example/logs/";

        /// <summary>
        /// Matched exactly and case-sensitively against JSON property names by CheckIsSensitive.
        /// </summary>
        private static readonly List<string> SENSITIVE_LIST = new List<string>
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
        };

        private readonly List<ILogInfo> logQueue = new List<ILogInfo>();

        private readonly IConnectivityService connectivityService;
        private readonly IServerConfig serverConfig;
        private readonly BatchLogTimer timer;
        /// <summary>
        /// Limits timer restarts after failures. One failed send restarts the timer and clears the
        /// flag. A second failure only requeues the logs, so nothing is sent again until Log or a
        /// successful send sets the flag back to true.
        /// </summary>
        private bool retry;
        /// <summary>
        /// Null until SetSessionInfo is called; logs queued before then carry no session.
        /// </summary>
        private SessionInfo sessionInfo;
        private static readonly SessionInfo EmptySessionInfo = new SessionInfo
        {
            LoginIdentityId = "not connected"
        };

        protected InstanceHolder InstanceHolder { get; } =
            new InstanceHolder();

        /// <summary>
        /// Makes sensitive-named properties skip serialization at contract creation. The check runs
        /// once per property when Newtonsoft builds the type's contract, not once per value.
        /// </summary>
        class ShouldSerializeContractResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
            {
                var prop = base.CreateProperty(member, memberSerialization);
                // PropertyName is the final JSON name, so a property renamed by an attribute is
                // matched under its new name.
                if (CheckIsSensitive(prop.PropertyName))
                {
                    prop.ShouldSerialize = instance => { return false; };
                }
                return prop;
            }

            public static readonly ShouldSerializeContractResolver INSTANCE = new ShouldSerializeContractResolver();
        }

        protected PhoenixLogger(
            IConnectivityService connectivityService,
            IUIThreadQueue uiThread,
            IServerConfig serverConfig,
            IBuildInformation buildInformation)
        {
            this.connectivityService =
                InstanceHolder.Hold(connectivityService);
            InstanceHolder.Hold(uiThread);
            this.serverConfig =
                InstanceHolder.Hold(serverConfig);

            timer = InstanceHolder.Hold(new BatchLogTimer(connectivityService, uiThread));
            timer.DelayInMS = DELAY;
            timer.ActionToExecute = TrySendLogs;

            // The endpoint is fixed at construction from the build flag and the product, ending in
            // "/error".
            Url = (buildInformation.IsProductionBuild ? PROD_URL : STAGE_URL) + serverConfig.Product + "/error";
        }

        protected string Url { get; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            InstanceHolder.Dispose();
        }

        /// <summary>
        /// Mutates the caller's object before queuing, so later changes by the caller to that
        /// object would also reach the sent JSON.
        /// </summary>
        public void Log(ILogInfo logInfo)
        {
            retry = true;
            logInfo.AppContext = serverConfig;
            logInfo.NetworkStatus = GetNetworkStatus();
            logInfo.SessionInfo = sessionInfo;

            lock (logQueue)
            {
                logQueue.Add(logInfo);
            }
            timer.Start();
        }

        /// <summary>
        /// A fixed single header, applied as a default header through the client setup in the
        /// subclass.
        /// </summary>
        protected ImmutableDictionary<string, string> MakeHeaders()
        {
            return new Dictionary<string, string>
            {
                { "apikey", "YOUR_API_KEY" }
            }.ToImmutableDictionary();
        }

        /// <summary>
        /// Uses string.Equals, which is ordinal and case-sensitive, so "Email" or "userEmail" is
        /// not filtered.
        /// </summary>
        private static bool CheckIsSensitive(string text)
        {
            foreach (string item in SENSITIVE_LIST)
            {
                if (text.Equals(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Connected but neither Wi-Fi nor cellular gives Unknown; disconnected gives NoConnection.
        /// </summary>
        private NetworkStatus GetNetworkStatus()
        {
            if (connectivityService.IsConnected)
            {
                if (connectivityService.IsConnectedWifi)
                {
                    return NetworkStatus.Wifi;
                }
                else if (connectivityService.IsConnectedCellular)
                {
                    return NetworkStatus.Cellular;
                }

                return NetworkStatus.Unknown;
            }

            return NetworkStatus.NoConnection;
        }

        /// <summary>
        /// Does nothing with an empty queue; when offline it only restarts the timer.
        /// </summary>
        private async void TrySendLogs()
        {
            if (connectivityService.IsConnected)
            {
                List<ILogInfo> logQueueCopy;
                lock (logQueue)
                {
                    if (logQueue.Count == 0)
                    {
                        return;
                    }

                    // Takes the oldest MAX_LOGS entries when more are queued, otherwise copies and
                    // clears the whole queue.
                    if (logQueue.Count > MAX_LOGS)
                    {
                        logQueueCopy = new List<ILogInfo>(
                            logQueue.GetRange(0, MAX_LOGS));
                        logQueue.RemoveRange(0, MAX_LOGS);
                    }
                    else
                    {
                        logQueueCopy = new List<ILogInfo>(logQueue);
                        logQueue.Clear();
                    }
                }

                bool sent = await SendLog(logQueueCopy);
                if (!sent)
                {
                    lock (logQueue)
                    {
                        // A failed batch is appended at the end, behind logs queued during the
                        // send, so it loses its original order.
                        logQueue.AddRange(logQueueCopy);
                        if (retry)
                        {
                            timer.Start();
                            retry = false;
                        }
                    }
                }
                else
                {
                    // Success re-arms the retry flag, and any remaining logs are sent right away
                    // instead of waiting for the timer.
                    retry = true;
                    lock (logQueue)
                    {
                        if (logQueue.Count > 0)
                        {
                            TrySendLogs();
                        }
                    }
                }
                // Clears the copy after the send has finished with it.
                logQueueCopy.Clear();
            }
            else
            {
                timer.Start();
            }
        }

        /// <summary>
        /// Null is replaced with a placeholder session whose LoginIdentityId reads "not connected",
        /// so later logs never carry a null session once this has been called.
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
        /// Returning false requeues the batch; returning true drops it.
        /// </summary>
        protected abstract Task<bool> SendLog(List<ILogInfo> logs);
    }
    #endregion

    #region PhoenixLoggerNetStandard

    /// <summary>
    /// Sends batches as a JSON POST using a named HTTP client set up once in the constructor.
    /// </summary>
    public class PhoenixLoggerNetStandard : PhoenixLogger
    {
        private readonly IHttpClientFactory httpClientFactory;

        public PhoenixLoggerNetStandard(
            IConnectivityService connectivityService,
            IHttpClientFactory httpClientFactory,
            IUIThreadQueue uiThread,
            IServerConfig serverConfig,
            IBuildInformation buildInformation
        ) :
            base(connectivityService, uiThread, serverConfig, buildInformation)
        {
            this.httpClientFactory =
                InstanceHolder.Hold(httpClientFactory);

            // Registers the timeout and headers under the PhoenixLogger key; CreateHttpClient in
            // SendLog asks for that same key.
            httpClientFactory.SetupClient<PhoenixLogger>(new DefaultHttpClientSetup
            {
                Timeout = TimeSpan.FromSeconds(TIME_OUT_SECONDS),
                DefaultHeaders = MakeHeaders()
            });
        }

        protected override async Task<bool> SendLog(List<ILogInfo> logs)
        {
            try
            {
                // The settings run the sensitive-name filter on every serialized log.
                string requestData = JsonConvert.SerializeObject(logs, Formatting.None, DEFAULT_JSON_SETTINGS);

                using (var httpClient = httpClientFactory.CreateHttpClient<PhoenixLogger>())
                {
                    var response = await httpClient.PostAsync(Url, new System.Net.Http.StringContent(requestData, System.Text.Encoding.UTF8, "application/json"));

                    // Non-success codes other than 408 and 404 are only logged; the method then
                    // returns true and the batch is dropped.
                    if (response.IsSuccessStatusCode)
                    {
                        Cyrodor.UI.Core.API.Logging.Logs.Debug(() => "SendLog Success, url:" + Url, "sk_communication");
                    }
                    else
                    {
                        Cyrodor.UI.Core.API.Logging.Logs.Error(() => "SendLog Error, url:" + Url + " Result: " + response.StatusCode, "sk_communication");

                        if (response.StatusCode == System.Net.HttpStatusCode.RequestTimeout
                            || response.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            return false;
                        }
                    }
                }
            }
            catch (System.Net.WebException e)
            {
                // Network-level failures return false, so the base class requeues the batch.
                Logs.Error("PhoenixLogger WebException SendLog failed " + e.Message, "sk_communication");
                return false;
            }
            catch (System.Threading.Tasks.TaskCanceledException e)
            {
                // An HttpClient timeout (30 seconds here) is reported as TaskCanceledException, so
                // a timed-out POST is requeued.
                Logs.Error("PhoenixLogger TaskCanceledException SendLog failed " + e.Message, "sk_communication");
                return false;
            }
            catch (System.Net.Http.HttpRequestException e)
            {
                Logs.Error("PhoenixLogger HttpRequestException SendLog failed " + e.Message, "sk_communication");
                return false;
            }
            catch (Exception e)
            {
                // Other exceptions, including serialization errors, are logged and fall through to
                // true, so the batch is discarded rather than retried.
                Logs.Error("PhoenixLogger SendLog failed " + e.Message, "sk_communication");
            }

            return true;
        }
    }
    #endregion

    #region TagManagerDataFetcher

    /// <summary>
    /// Downloads the tag data from one fixed URL, with a subclass supplying the HTTP work.
    /// </summary>
    public abstract class TagManagerDataFetcher : ITagManagerDataFetcher
    {
        protected const int TIMEOUT_SECONDS = 5;
        private const string TAG_JSON_URL = "https://tag-cdn.example/KaraokeApp/"
            + "Tags/tags.json";

        protected TagManagerDataFetcher()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Every exception becomes a logged error and a null result, so callers must handle null.
        /// </summary>
        public async Task<TagManagerData> Fetch()
        {
            try
            {
                return await GetTagManagerData(TAG_JSON_URL);
            }
            catch (Exception e)
            {
                Logs.Error("TagManagerDataFetcher failed " + e.Message, "sk_communication");
                return null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected abstract Task<TagManagerData> GetTagManagerData(string url);
    }

    public sealed class TagManagerDataFetcherNetStandard : TagManagerDataFetcher
    {
        private readonly IHttpClientFactory httpClientFactory;

        public TagManagerDataFetcherNetStandard(IHttpClientFactory httpClientFactory)
        {
            // Fails at construction on a missing factory, before the client setup is registered.
            this.httpClientFactory = httpClientFactory ?? throw new ArgumentNullException(nameof(httpClientFactory));

            httpClientFactory.SetupClient<TagManagerDataFetcher>(new DefaultHttpClientSetup
            {
                Timeout = TimeSpan.FromSeconds(TIMEOUT_SECONDS),
            });
        }

        /// <summary>
        /// Streams the response into the JSON reader without first loading it into a string.
        /// </summary>
        protected override async Task<TagManagerData> GetTagManagerData(string url)
        {
            using (var httpClient = httpClientFactory.CreateHttpClient<TagManagerDataFetcher>())
            {
                using (var stream = await httpClient.GetStreamAsync(url))
                    using (var reader = new System.IO.StreamReader(stream))
                        using (var jsonReader = new JsonTextReader(reader))
                        {
                            var serializer = new JsonSerializer();
                            var result = serializer.Deserialize<TagManagerData>(jsonReader);

                            // A body that deserializes to null, such as a JSON null, yields an
                            // empty TagManagerData(0, null) instead of null.
                            return result ?? new TagManagerData(0, null);
                        }
            }
        }
    }
    #endregion
}
