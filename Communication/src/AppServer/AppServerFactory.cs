/*
 * Builds and caches the MobileAPI client objects, and sets up the process-wide client
 * configuration they share. The constructor picks the base URL by environment and sets the
 * timeout, date format, default headers and a Polly retry policy. It publishes all of this as
 * GlobalConfiguration.Instance and then registers custom initializers. GetApi returns one instance
 * per concrete API type. That instance comes from a registered initializer or a parameterless
 * constructor, and GetApi attaches DefaultExceptionFactory so failed responses become exceptions.
 * The batch log API gets its own initializer, which wires session info, connection type, a timed
 * call queue and a retry policy that logs the first retry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Communication.ErrorLogger;
using Communication.ErrorLogger.ErrorLogs;
using Communication.Exceptions;
using Communication.Galaxie;
using Communication.Galaxie.Request.Parameters;
using MobileAPI.Additions;
using MobileAPI.Api;
using MobileAPI.Client;
using MobileAPI.Model;
using Polly;
using Cyrodor.UI.Core.API.Service;

namespace Communication.AppServer
{
    public class AppServerFactory : IAppServerFactory
    {
        /// <summary>
        /// Used both as the client's DateTimeFormat and for batch timestamps; zzz writes the UTC
        /// offset, so a timestamp built from DateTimeOffset.UtcNow ends in +00:00.
        /// </summary>
        public const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss zzz";

        /// <summary>
        /// Turns a response into the exception the client should throw, or null when the call
        /// succeeded; the checks run in order: transport failure, then status range, then a
        /// leftover exception.
        /// </summary>
        private static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            var statusCode = (int)response.StatusCode;

            // Status 0 together with an exception means no HTTP response arrived; an SSL failure
            // is given the custom status 495, and any other transport exception is passed back
            // unchanged.
            if (statusCode == 0 && response.Exception != null)
            {
                var sslException = ErrorHelper.GetSSLException(response.Exception);
                if (sslException != null)
                    return
                        new ApiException(HttpStatusCustomCode.SSLCertificateError,
                            $"Error calling {methodName}: {response.ErrorText}", response.ErrorText)
                        {
                            CorrelationId = response.CorrelationId
                        };

                return response.Exception;
            }

            // Any status outside 200–299 becomes an ApiException with the raw body and headers,
            // for example 404 or 500; this also catches status 0 with no exception, which yields
            // an ApiException with status 0.
            if (statusCode >= 300 || statusCode < 200)
                return
                    new ApiException(statusCode, $"Error calling {methodName}: {response.ErrorText}",
                        response.RawContent, response.Headers)
                    {
                        CorrelationId = response.CorrelationId
                    };

            if (response.Exception != null)
                return response.Exception;

            // A 2xx response with no exception, such as 204, is a success.
            return null;
        };

        private readonly IAppServerHeaders appServerHeaders;
        private readonly IConnectivityService connectivityService;
        private readonly IGetSession getSession;
        private readonly IPhoenixLogger phoenixLogger;

        /// <summary>
        /// Holds one API instance per concrete TApi type, so every GetApi call for that type shares
        /// it; all access locks on this dictionary.
        /// </summary>
        private readonly Dictionary<Type, IApiAccessor> singletonDict = new Dictionary<Type, IApiAccessor>();

        /// <summary>
        /// Factories for API types that need more wiring than new TApi(); filled only by the
        /// constructor and read under the same lock.
        /// </summary>
        private readonly Dictionary<Type, Func<IApiAccessor>> singletonInitializerDict =
            new Dictionary<Type, Func<IApiAccessor>>();

        public AppServerFactory(IServerConfig serverConfig, IAppServerHeaders appServerHeaders, IGetSession getSession,IPhoenixLogger phoenixLogger,IConnectivityService connectivityService)
        {
            // These four dependencies are kept because the lambdas built in
            // CreateBatchLogDataLakeApi read them on every call, long after construction.
            this.getSession = getSession ?? throw new ArgumentNullException(nameof(getSession));
            this.appServerHeaders = appServerHeaders ?? throw new ArgumentNullException(nameof(appServerHeaders));
            this.phoenixLogger = phoenixLogger ?? throw new ArgumentNullException(nameof(phoenixLogger));
            this.connectivityService = connectivityService ?? throw new ArgumentNullException(nameof(connectivityService));

            var galaxieConfig = new GlobalConfiguration
            {
                BasePath = GetServerUrl(serverConfig),
                Timeout = 20000,
                DateTimeFormat = DATE_FORMAT
            };


            galaxieConfig.AddApiKey("KARAOKE-API-KEY", "YOUR_API_KEY");

            galaxieConfig.DefaultHeaders.Add("Api-Version", "3");
            
            galaxieConfig.DefaultHeaders.Add("app-client", serverConfig.ClientApp);
            galaxieConfig.DefaultHeaders.Add("app-version", serverConfig.ClientVersion);
            galaxieConfig.DefaultHeaders.Add("app-os", serverConfig.OsType);
            galaxieConfig.DefaultHeaders.Add("app-osVersion", serverConfig.OsVersion);

            // RetryConfiguration.AsyncRetryPolicy and GlobalConfiguration.Instance are static, so
            // each construction of this factory overwrites them process-wide.
            RetryConfiguration.AsyncRetryPolicy = RetryFactory.CreateMobileApiRetryPolicy();

            GlobalConfiguration.Instance = galaxieConfig;

            // Runs after the shared configuration is in place; a second call would throw, because
            // Dictionary.Add rejects a duplicate key.
            InitSingletonInitializerDict();
        }

        /// <summary>
        /// Chooses https or http from the static Communicator.HttpsEnabled switch, and the
        /// environment from substrings of ApiBase checked in the order test, dev, stage, with prod
        /// as fallback. Contains is case-sensitive, so an ApiBase holding both "dev" and "test"
        /// selects test, and one that only holds "Test" in capitals falls back to prod. A null
        /// ApiBase throws NullReferenceException.
        /// </summary>
        private string GetServerUrl(IServerConfig serverConfig)
        {
            var protocol = Communicator.HttpsEnabled ? "https://" : "http://";
            var apiBase = serverConfig.ApiBase;
            var environmentName = "prod";
            if (apiBase.Contains("test"))
                environmentName = "test";
            else if (apiBase.Contains("dev"))
                environmentName = "dev";
            else if (apiBase.Contains("stage"))
                environmentName = "stage";

            return $"{protocol}karaoke-mobile-api-{environmentName}.musicservice.example";
        }

        /// <summary>
        /// The lookup and the creation both happen inside the lock, so concurrent first calls still
        /// create a single instance. Because the key is the concrete TApi, two calls that name
        /// different interfaces but the same TApi return the same object.
        /// </summary>
        public TApiInterface GetApi<TApiInterface, TApi>() where TApiInterface : IApiAccessor where TApi : TApiInterface, new()
        {
            var type = typeof(TApi);
            lock (singletonDict) {
                if (singletonDict.TryGetValue(type, out var apiObj))
                {
                    return (TApiInterface)apiObj;
                }
                else
                {
                    // A missing key leaves uninitializedApi null, which selects the parameterless
                    // constructor.
                    singletonInitializerDict.TryGetValue(type, out var uninitializedApi);
                    var api = uninitializedApi == null ? (IApiAccessor)new TApi() : uninitializedApi();
                    singletonDict[type] = api;
                    var apiCasted = (TApiInterface)api;
                    // Set after caching but still under the lock, and it replaces any
                    // ExceptionFactory the initializer gave the instance.
                    api.ExceptionFactory = DefaultExceptionFactory;
                    return apiCasted;
                }
            }
        }

        /// <summary>
        /// Registers the types that need custom construction, here only BatchLogDataLakeApi, under
        /// the same lock GetApi takes.
        /// </summary>
        private void InitSingletonInitializerDict()
        {
            lock (singletonDict)
            {
                singletonInitializerDict.Add(typeof(BatchLogDataLakeApi), CreateBatchLogDataLakeApi);
                
            }
        }
        
        
        /// <summary>
        /// The callbacks read session info and connectivity each time they are invoked, not once at
        /// construction, so later session changes are reflected.
        /// </summary>
        private BatchLogDataLakeApi CreateBatchLogDataLakeApi()
        {
            var batchLogDataLakeApi = new BatchLogDataLakeApi
                          {
                              GetSessionInfo = () => getSession.SessionInfo,
                              GetConnectionType = () =>
                              {
                                  // Only Cellular and Wifi carry over; every other network type
                                  // reports Unknown.
                                  var connectionType = ConnectionType.Unknown;
                                  if (connectivityService.CurrentConnectionType == NetworkConnectionType.Cellular)
                                      connectionType = ConnectionType.Cellular;
                                  else if (connectivityService.CurrentConnectionType == NetworkConnectionType.Wifi)
                                      connectionType = ConnectionType.Wifi;
                                  return connectionType;
                              }
                          };


            // The wait for retry n is 2000·2^n ms capped at 120000, so 4000, 8000 and 16000 ms for
            // the first three; with the 10-minute budget ComputeNbOfRetry allows 10 retries.
            var timeComputingFunc = RetryFactory.ComputeExponentialWaitWithMaxTime(RetryFactory.DEFAULT_QUEUER_RETRY_TIME_MILLIS,RetryFactory.MAX_QUEUER_RETRY_TIME_MILLIS);
            // The Call delegate wraps each list of EventData it receives into one BatchLogData
            // POST; the frequency is 15 s written as 15000 ms.
            batchLogDataLakeApi.CallQueuer = new CallQueuer<EventData> {
                CallFrequencyMillis = (int) TimeSpan.FromSeconds(15).TotalMilliseconds, 
                MaxDataToSend = 100, 
                Call = (dataList) =>
                        {
                            // Stamped when the batch is sent, in UTC with the invariant culture,
                            // so the text does not vary with device locale.
                            var timestamp = DateTimeOffset.UtcNow.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
                            var batch = new BatchLogData(appServerHeaders.HeaderInfo, timestamp, dataList);
                            var task = batchLogDataLakeApi.ApiBatchLogDataLakePostWithHttpInfoAsync(batch);
                            task.ConfigureAwait(false);
                            return task;
                        },
                RetryPolicy = RetryFactory.CreateBatchRetryPolicy(RetryFactory.DEFAULT_TIMEOUT_ON_BATCH_RETRY, timeComputingFunc,
                    (exception, span, retryCount, context) =>
                    {
                        // Logging only on the first retry records one error per failing batch
                        // instead of one per attempt; an ApiException gets its own conversion
                        // path.
                        if (retryCount == 1)
                        {
                            var error = exception is ApiException apiException
                                ? ErrorHelper.FromApiException(apiException, "BatchLogDataLakeApi")
                                : ErrorHelper.FromException(exception, "BatchLogDataLakeApi");
                            phoenixLogger.Log(new LogBatchErrorInfo(error.LogErrorInfo));
                        }
                    })
            };
            return batchLogDataLakeApi;
        }
    }
}
