using System;
using Polly;
using MobileAPI.Client;
using System.Threading.Tasks;
using MobileAPI.Model;
using System.Threading;
using RestSharp;

namespace MobileAPI.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class ApplicationConfigApi : IApplicationConfigApi, IApplicationConfigApiAsync, MobileAPI.Client.IApiAccessor
    {
        /// <inheritdoc/>
        public ApplicationConfigApi() : this((string)null)
        {
        }

        /// <summary>
        /// This placeholder returns no exception and is always overwritten by the constructors,
        /// which run after the field initializer.
        /// </summary>
        private MobileAPI.Client.ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationConfigApi" />.class.
        /// </summary>
        public ApplicationConfigApi(String basePath)
        {
            // A null base path arrives here from the parameterless constructor. Its (string) cast
            // resolves the overload ambiguity with the Configuration constructor.
            SetupApi(new MobileAPI.Client.Configuration { BasePath = basePath });
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationConfigApi" />class
        /// using Configuration object
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public ApplicationConfigApi(MobileAPI.Client.Configuration configuration)
        {
            // A null configuration is rejected before the merge in SetupApi.
            if (configuration == null)
                throw new System.ArgumentNullException("configuration");

            SetupApi(configuration);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationConfigApi" />class
        /// using a Configuration object and client instance.
        /// </summary>
        /// <param name="asyncClient">The client interface for asynchronous API access.</param>
        /// <param name="configuration">The configuration object.</param>
        public ApplicationConfigApi(MobileAPI.Client.IAsynchronousClient asyncClient, IReadableConfiguration configuration)
        {
            // The injected configuration is kept as is and is not merged with
            // GlobalConfiguration.Instance.
            AsynchronousClient = asyncClient ?? throw new ArgumentNullException("asyncClient");
            Configuration = configuration ?? throw new ArgumentNullException("configuration");
            ExceptionFactory = MobileAPI.Client.Configuration.DefaultExceptionFactory;
        }

        private void SetupApi(MobileAPI.Client.Configuration configuration)
        {
            // The merged result must be a Configuration, or the cast throws. Configuration and the
            // ApiClient share the same merged object.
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
                // A multicast delegate is refused on every read, including the two reads in each
                // API call.
                if (this._exceptionFactory != null && this._exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return this._exceptionFactory;
            }
            // Setting null turns off the check that turns responses into exceptions.
            set { this._exceptionFactory = value; }
        }

        /// <summary>
        /// Get Application config values from Application service configuration in the Database as dictionary
        /// </summary>
        /// <exception cref="MobileAPI.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion">API Version Number (optional)</param>
        /// <param name="correlationId">Custom ID for API log correlation and translation (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>ApplicationConfig</returns>
        public async Task<ApplicationConfig> ApiApplicationConfigGetAsync(string apiVersion = null, string correlationId = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            MobileAPI.Client.ApiResponse<ApplicationConfig> localVarResponse = await ApiApplicationConfigGetWithHttpInfoAsync(apiVersion, correlationId, cancellationToken).ConfigureAwait(false);
            // Only the body is returned. Status code and headers are available through the
            // WithHttpInfo variant.
            return localVarResponse.Data;
        }

        /// <summary>
        /// Get Application config values from Application service configuration in the Database as dictionary
        /// </summary>
        /// <exception cref="MobileAPI.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion">API Version Number (optional)</param>
        /// <param name="correlationId">Custom ID for API log correlation and translation (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (ApplicationConfig)</returns>
        public async Task<MobileAPI.Client.ApiResponse<ApplicationConfig>> ApiApplicationConfigGetWithHttpInfoAsync(string apiVersion = null, string correlationId = null, CancellationToken cancellationToken = default(CancellationToken))
        {

            var localVarRequestOptions = new MobileAPI.Client.RequestOptions();

            // A GET sends no body, so no content type is offered; only JSON is requested back.
            string[] _contentTypes = new string[] {
            };

            string[] _accepts = new string[] {
                "application/json"
            };

            var localVarContentType = MobileAPI.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarContentType != null)
                localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarContentType);

            var localVarAccept = MobileAPI.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarAccept != null)
                localVarRequestOptions.HeaderParameters.Add("Accept", localVarAccept);

            // Headers are omitted only for null. An empty string is sent as an empty value.
            if (apiVersion != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Api-Version", MobileAPI.Client.ClientUtils.ParameterToString(apiVersion, null)); // header parameter
            }


            if (correlationId != null)
            {
                localVarRequestOptions.HeaderParameters.Add("correlation-id", MobileAPI.Client.ClientUtils.ParameterToString(correlationId, null)); // header parameter
            }


            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("KARAOKE-API-KEY")))
            {
                // The key header is added only when the configured key is non-empty.
                localVarRequestOptions.HeaderParameters.Add("KARAOKE-API-KEY", this.Configuration.GetApiKeyWithPrefix("KARAOKE-API-KEY"));
            }

            // ConfigureAwait(false) avoids resuming on the caller's context, so callers that block
            // on the task do not deadlock.
            var localVarResponse = await AsynchronousClient.GetAsync<ApplicationConfig>("/api/ApplicationConfig", localVarRequestOptions, this.Configuration, cancellationToken).ConfigureAwait(false);

            // If the factory returns a non-null exception for this response, it is thrown instead
            // of returning the response.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ApiApplicationConfigGet", localVarResponse);
                if (exception != null) throw exception;
            }

            return localVarResponse;
        }

    }
}
