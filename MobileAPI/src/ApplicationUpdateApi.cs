using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Mime;
using MobileAPI.Client;
using MobileAPI.Model;

namespace MobileAPI.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class ApplicationUpdateApi : IApplicationUpdateApi, IApplicationUpdateApiAsync, MobileAPI.Client.IApiAccessor
    {
        /// <summary>
        /// Until a constructor replaces it, this factory returns null for every response, so no
        /// call would throw on its own.
        /// </summary>
        private MobileAPI.Client.ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationUpdateApi"/> class
        /// using Configuration.Default
        /// </summary>
        public ApplicationUpdateApi() : this((string) null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationUpdateApi"/> class
        /// </summary>
        public ApplicationUpdateApi(String basePath)
        {
            // A null base path is allowed here and is filled from the global configuration during
            // the merge.
            this.SetupApi(new MobileAPI.Client.Configuration() {BasePath = basePath});
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationUpdateApi"/> class
        /// using a Configuration object.
        /// </summary>
        public ApplicationUpdateApi(MobileAPI.Client.Configuration configuration)
        {
            if (configuration == null) throw new ArgumentNullException(nameof(configuration));
            this.SetupApi(configuration);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationUpdateApi"/> class
        /// using a Configuration object and client instance.
        /// </summary>
        /// <param name="asyncClient">The client interface for asynchronous API access.</param>
        /// <param name="configuration">The configuration object.</param>
        public ApplicationUpdateApi(MobileAPI.Client.IAsynchronousClient asyncClient, MobileAPI.Client.IReadableConfiguration configuration)
        {
            if (asyncClient == null) throw new ArgumentNullException(nameof(asyncClient));
            if (configuration == null) throw new ArgumentNullException(nameof(configuration));

            this.AsynchronousClient = asyncClient;
            this.Configuration = configuration;
            // Unlike the other constructors, this one takes the client and configuration as given,
            // without merging with the global configuration.
            this.ExceptionFactory = MobileAPI.Client.Configuration.DefaultExceptionFactory;
        }

        private void SetupApi(MobileAPI.Client.Configuration configuration)
        {
            // Settings given here are layered over GlobalConfiguration.Instance, so any value left
            // unset in the passed configuration comes from the global instance.
            MobileAPI.Client.Configuration mergedConfiguration = (MobileAPI.Client.Configuration)MobileAPI.Client.Configuration.MergeConfigurations(MobileAPI.Client.GlobalConfiguration.Instance, configuration);
            this.Configuration = mergedConfiguration;
            this.AsynchronousClient = new MobileAPI.Client.ApiClient(mergedConfiguration);

            this.ExceptionFactory = MobileAPI.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// The client for accessing this underlying API asynchronously.
        /// </summary>
        public MobileAPI.Client.IAsynchronousClient AsynchronousClient { get; set; }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath()
        {
            // Reads from the configuration in use, which after SetupApi is the merged one rather
            // than the object the caller passed.
            return this.Configuration.BasePath;
        }

        /// <summary>
        /// Gets or sets the configuration object
        /// </summary>
        /// <value>An instance of the Configuration</value>
        public MobileAPI.Client.IReadableConfiguration Configuration { get; private set; }

        /// <summary>
        /// Provides a factory method hook for the creation of exceptions.
        /// </summary>
        public MobileAPI.Client.ExceptionFactory ExceptionFactory 
        {
            get
            {
                // A multicast factory is rejected because only the last delegate's return value
                // would be seen, so earlier factories could silently produce exceptions that are
                // never thrown.
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return _exceptionFactory;
            }
            set { _exceptionFactory = value; }
        }

        /// <summary>
        /// Check the latest version
        /// </summary>
        /// <exception cref="MobileAPI.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion">read the route parameter (optional)</param>
        /// <param name="correlationId">header parameter. (optional)</param>
        /// <param name="karaokeProduct">Version check query (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of KaraokeLatestVersion</returns>
        public async System.Threading.Tasks.Task<KaraokeLatestVersion> VersionPostAsync(string apiVersion = default(string), string correlationId = default(string), KaraokeProduct karaokeProduct = default(KaraokeProduct), System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
        {
            MobileAPI.Client.ApiResponse<KaraokeLatestVersion> localVarResponse = await VersionPostWithHttpInfoAsync(apiVersion, correlationId, karaokeProduct, cancellationToken).ConfigureAwait(false);
			// Only the body is returned; status code and headers are dropped, so callers needing
			// them should use VersionPostWithHttpInfoAsync.
			return localVarResponse.Data;

        }

        /// <summary>
        /// Check the latest version
        /// </summary>
        /// <exception cref="MobileAPI.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="apiVersion">read the route parameter (optional)</param>
        /// <param name="correlationId">header parameter. (optional)</param>
        /// <param name="karaokeProduct">Version check query (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (KaraokeLatestVersion)</returns>
        public async System.Threading.Tasks.Task<MobileAPI.Client.ApiResponse<KaraokeLatestVersion>> VersionPostWithHttpInfoAsync(string apiVersion = default(string), string correlationId = default(string), KaraokeProduct karaokeProduct = default(KaraokeProduct), System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
        {
            MobileAPI.Client.RequestOptions localVarRequestOptions = new MobileAPI.Client.RequestOptions();

            string[] _contentTypes = new string[] {
                "application/json-patch+json",
				"application/json",
				"text/json",
				"application/_*+json"			};

            string[] _accepts = new string[] {
				"application/json"			};

            // The content type is chosen from this list by the shared helper, which may return
            // null; the header is then left off.
            var localVarContentType = MobileAPI.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
            if (localVarContentType != null) localVarRequestOptions.HeaderParameters.Add("Content-Type", localVarContentType);
            var localVarAccept = MobileAPI.Client.ClientUtils.SelectHeaderAccept(_accepts);
            if (localVarAccept != null) localVarRequestOptions.HeaderParameters.Add("Accept", localVarAccept);
            // Optional headers are omitted entirely when null rather than sent empty, so an empty
            // string still produces a header.
            if (apiVersion != null)
            {
                localVarRequestOptions.HeaderParameters.Add("Api-Version", MobileAPI.Client.ClientUtils.ParameterToString(apiVersion, null)); // header parameter
            }
            if (correlationId != null)
            {
                localVarRequestOptions.HeaderParameters.Add("correlation-id", MobileAPI.Client.ClientUtils.ParameterToString(correlationId, null)); // header parameter
            }            
            // A null product is passed along as the body; how it is serialized is left to the
            // client.
            localVarRequestOptions.Data = karaokeProduct;
            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("KARAOKE-API-KEY")))
            {
                localVarRequestOptions.HeaderParameters.Add("KARAOKE-API-KEY", this.Configuration.GetApiKeyWithPrefix("KARAOKE-API-KEY"));
            }
            // make the HTTP request
            MobileAPI.Client.ApiResponse<KaraokeLatestVersion> localVarResponse = await this.AsynchronousClient.PostAsync<KaraokeLatestVersion>("/version", localVarRequestOptions, this.Configuration, cancellationToken).ConfigureAwait(false);

            // The factory may be set to null, in which case every response is returned to the
            // caller unchecked, including error status codes.
            if (ExceptionFactory != null)
            {
                Exception _exception = ExceptionFactory("VersionPost", localVarResponse);
                // A null result means the factory accepted the response; anything else is thrown
                // as is.
                if (_exception != null) throw _exception;
            }

            return localVarResponse;
        }

    }
}
