using System;
using Polly;
using MobileAPI.Client;
using System.Threading.Tasks;
using MobileAPI.Model;
using System.Threading;
using RestSharp;
using Newtonsoft.Json.Linq;
using MobileAPI.Additions.Model;

namespace MobileAPI.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class BatchLogDataLakeApi : IBatchLogDataLakeApiWithQueue, IBatchLogDataLakeApi, IBatchLogDataLakeApiAsync, MobileAPI.Client.IApiAccessor
    {
        /// <summary>
        /// Used with the invariant culture so the text does not change with the device's culture
        /// settings; "zzz" adds a signed hours:minutes offset such as "+02:00".
        /// </summary>
        public const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss zzz";

        /// <summary>
        /// Gets or sets the queue the event data is added to.
        /// </summary>
        public MobileAPI.Additions.ICallQueuer<EventData> CallQueuer { get; set; }

        /// <summary>
        /// Gets or sets the ConnectionType.
        /// </summary>
        public Func<ConnectionType> GetConnectionType { get; set; }

        /// <summary>
        /// Gets or sets the SessionInfo.
        /// </summary>
        public Func<SessionInfo> GetSessionInfo { get; set; }

        /// <summary>
        /// Adds a queue log
        /// </summary>
        /// <param name="dataLakeLog">Log Data model</param>
        public void QueueLog(MobileAPI.Additions.Model.DataLakeLog dataLakeLog, Action<Exception> callback = null)
        {
            // Connection type and session info are read when the event is queued, not when the
            // queue later sends it. UtcOffset comes from local time: "+05:30" on a device at
            // UTC+5:30, "-04:00" at UTC-4. dataLakeLog, GetConnectionType and GetSessionInfo must
            // be non-null, or a NullReferenceException is thrown before anything is queued.
            var data = new EventData()
            {
                EventType = dataLakeLog.EventName,
                ConnectionType = GetConnectionType(),
                Document = dataLakeLog.Data,
                EventTime = DateTimeOffset.UtcNow.ToString(DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture),
                SessionInfo = GetSessionInfo(),
                UtcOffset = DateTime.Now.ToString("zzz", System.Globalization.CultureInfo.InvariantCulture)
            };

            // The callback is passed to the queue unchanged and may be null. When it runs, and
            // with what exception, is decided by the queuer. A null CallQueuer throws here, after
            // the event data has been built.
            CallQueuer.AddToQueue(data, callback);
        }

        #region Public methods

        /// <inheritdoc/>
        public BatchLogDataLakeApi() : this((string)null)
        {
        }

        /// <summary>
        /// This placeholder never produces an exception. Field initializers run before the
        /// constructor body, so every constructor replaces it with the default factory.
        /// </summary>
        private MobileAPI.Client.ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchLogDataLakeApi" />.class.
        /// </summary>
        public BatchLogDataLakeApi(string basePath)
        {
            // The parameterless constructor arrives here with a null base path. Its (string) cast
            // selects this overload, because a bare null would be ambiguous with the Configuration
            // overload.
            SetupApi(new MobileAPI.Client.Configuration { BasePath = basePath });
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchLogDataLakeApi" />class
        /// using Configuration object
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public BatchLogDataLakeApi(MobileAPI.Client.Configuration configuration)
        {
            // Checked first, so a null configuration fails with an ArgumentNullException that
            // names the parameter.
            if (configuration == null)
                throw new System.ArgumentNullException("configuration");

            SetupApi(configuration);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchLogDataLakeApi" />class
        /// using a Configuration object and client instance.
        /// </summary>
        /// <param name="asyncClient">The client interface for asynchronous API access.</param>
        /// <param name="configuration">The configuration object.</param>
        public BatchLogDataLakeApi(MobileAPI.Client.IAsynchronousClient asyncClient, IReadableConfiguration configuration)
        {
            // The client and configuration are used as given. Unlike SetupApi, nothing is merged
            // with GlobalConfiguration.Instance here.
            AsynchronousClient = asyncClient ?? throw new ArgumentNullException("asyncClient");
            Configuration = configuration ?? throw new ArgumentNullException("configuration");
            ExceptionFactory = MobileAPI.Client.Configuration.DefaultExceptionFactory;
        }

        private void SetupApi(MobileAPI.Client.Configuration configuration)
        {
            // The caller's settings are merged with GlobalConfiguration.Instance. The cast throws
            // InvalidCastException if the merge returns anything other than a Configuration. The
            // same merged object is stored in Configuration and given to the new ApiClient.
            var config = (MobileAPI.Client.Configuration)MobileAPI.Client.Configuration.MergeConfigurations(GlobalConfiguration.Instance, configuration);
            Configuration = config;
            AsynchronousClient = new ApiClient(config);
            ExceptionFactory = MobileAPI.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Gets or sets the client for asynchronous API access.
        /// </summary>
        public MobileAPI.Client.IAsynchronousClient AsynchronousClient { get; set; }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath()
        {
            return this.Configuration.BasePath;
        }

        /// <summary>
        /// Gets or sets the configuration object
        /// </summary>
        /// <value>An instance of the Configuration</value>
        public MobileAPI.Client.IReadableConfiguration Configuration { get; private set; }

        /// <summary>
        /// Gets or sets the ExceptionFactory delegate for this API
        /// </summary>
        /// <value>The ExceptionFactory</value>
        public MobileAPI.Client.ExceptionFactory ExceptionFactory
        {
            get
            {
                // A delegate combined from several handlers is refused, because only one result
                // can decide whether a call throws.
                if (this._exceptionFactory != null && this._exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return this._exceptionFactory;
            }
            // Null is accepted; responses are then returned without any error check.
            set { this._exceptionFactory = value; }
        }

        /// <summary>
        /// Log App usage custom event for mobile Analytics Admin azure function for partition to database with some backend events.
        /// </summary>
        /// <exception cref="MobileAPI.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="batchLogData">Mobile events generated in the app. (optional)</param>
        /// <param name="apiVersion">API Version Number (optional)</param>
        /// <param name="correlationId">Custom ID for API log correlation and translation (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        public async Task ApiBatchLogDataLakePostAsync(BatchLogData batchLogData, string apiVersion = null, string correlationId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The response is discarded, so failures reach the caller only as exceptions.
            await ApiBatchLogDataLakePostWithHttpInfoAsync(batchLogData, apiVersion, correlationId, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Log App usage custom event for mobile Analytics Admin azure function for partition to database with some backend events.
        /// </summary>
        /// <exception cref="MobileAPI.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="batchLogData">Mobile events generated in the app. (optional)</param>
        /// <param name="apiVersion">API Version Number (optional)</param>
        /// <param name="correlationId">Custom ID for API log correlation and translation (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        public async Task<ApiResponse<Object>> ApiBatchLogDataLakePostWithHttpInfoAsync(BatchLogData batchLogData, string apiVersion = null, string correlationId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null body fails locally with an ApiException carrying 400, and no request is sent.
            if (batchLogData == null)
            {
                throw new MobileAPI.Client.ApiException(400, "Missing required parameter 'batchLogData' when calling BatchLogDataLakeApi->ApiBatchLogDataLakePost");
            }

            var localVarRequestOptions = new MobileAPI.Client.RequestOptions();

            string[] _contentTypes = new string[] {
                "application/json-patch+json",
                "application/json",
                "text/json",
                "application/_*+json"
            };

            string[] _accepts = new string[] {
            };

            var localVarContentType = MobileAPI.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarContentType != null)
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarContentType);

            var localVarAccept = MobileAPI.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarAccept != null)
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarAccept);

            // Optional headers are added only when non-null, so an empty string is still sent as
            // an empty header value.
            if (apiVersion != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Api-Version", MobileAPI.Client.ClientUtils.ParameterToString(apiVersion, null)); // header parameter
            }


            if (correlationId != null)
            {
                localVarRequestOptions.HeaderParameters.Add("correlation-id", MobileAPI.Client.ClientUtils.ParameterToString(correlationId, null)); // header parameter
            }


            localVarRequestOptions.Data = batchLogData;

            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("KARAOKE-API-KEY")))
            {
                // The key, with any configured prefix, is sent only when it is non-empty.
                // Otherwise the request goes out without this header.
                localVarRequestOptions.HeaderParameters.Add("KARAOKE-API-KEY", this.Configuration.GetApiKeyWithPrefix("KARAOKE-API-KEY"));
            }

            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context, so a caller that blocks on this task from a UI thread does not deadlock.
            var localVarResponse = await AsynchronousClient.PostAsync<Object>("/api/BatchLogDataLake", localVarRequestOptions, this.Configuration, cancellationToken).ConfigureAwait(false);

            // Every response is passed to the factory along with the operation name. A non-null
            // result is thrown; null means the response is returned as is.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ApiBatchLogDataLakePost", localVarResponse);
                if (exception != null) throw exception;
            }

            return localVarResponse;
        }

        #endregion Public methods
    }
}
