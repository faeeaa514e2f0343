/*
 * Builds a RestSharp request from a path and RequestOptions, runs it, and converts the
 * RestResponse into an ApiResponse. Headers are taken from the configuration's defaults first and
 * then from the call's own. The body is serialised with Newtonsoft.Json using string enums and the
 * configured date format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Polly;
using RestSharp;

namespace MobileAPI.Client
{
    /// <summary>
    /// Sends API calls over HTTP: the body as JSON, the answer read back from JSON. HTTP errors
    /// and transport failures come back in the <see cref="ApiResponse{T}"/> rather than thrown,
    /// for the API's <see cref="ExceptionFactory"/> to judge.
    /// </summary>
    public class ApiClient : IAsynchronousClient
    {
        private const string CORRELATION_ID_HEADER = "correlation-id";
        private const string CONTENT_TYPE_HEADER = "Content-Type";

        private readonly IReadableConfiguration configuration;
        private readonly RestClient restClient;

        public ApiClient(Configuration configuration)
        {
            // BasePath and Timeout are read only once, here. A per-call configuration passed to
            // GetAsync or PostAsync changes the headers and date format but not the base URL or
            // the timeout.
            this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            var options = new RestClientOptions();
            if (configuration.BasePath != null)
                options.BaseUrl = new Uri(configuration.BasePath);
            // A Timeout of 0 or less leaves RestSharp's default timeout in place; for example,
            // 30000 becomes a 30-second limit.
            if (configuration.Timeout > 0)
                options.Timeout = TimeSpan.FromMilliseconds(configuration.Timeout);
            restClient = new RestClient(options);
        }

        /// <inheritdoc/>
        public Task<ApiResponse<T>> GetAsync<T>(string path, RequestOptions options, IReadableConfiguration configuration = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return ExecuteAsync<T>(Method.Get, path, options, configuration ?? this.configuration, cancellationToken);
        }

        /// <inheritdoc/>
        public Task<ApiResponse<T>> PostAsync<T>(string path, RequestOptions options, IReadableConfiguration configuration = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return ExecuteAsync<T>(Method.Post, path, options, configuration ?? this.configuration, cancellationToken);
        }

        private async Task<ApiResponse<T>> ExecuteAsync<T>(Method method, string path, RequestOptions options, IReadableConfiguration configuration, CancellationToken cancellationToken)
        {
            var request = new RestRequest(path, method);
            // The call's own headers come last, so they replace default headers of the same name.
            foreach (var header in configuration.DefaultHeaders.Concat(options.HeaderParameters))
            {
                // Content-Type is skipped as a header because RestSharp takes it with the body. A
                // Content-Type among the call's own headers is passed to AddStringBody below,
                // while one in the default headers is dropped.
                if (header.Key != CONTENT_TYPE_HEADER)
                    request.AddOrUpdateHeader(header.Key, header.Value);
            }

            // The same settings serialise the body and deserialise the answer, so enums travel as
            // their names in both directions.
            var settings = new JsonSerializerSettings { Converters = { new StringEnumConverter() } };
            if (configuration.DateTimeFormat != null)
                settings.DateFormatString = configuration.DateTimeFormat;

            if (options.Data != null)
            {
                options.HeaderParameters.TryGetValue(CONTENT_TYPE_HEADER, out var contentType);
                request.AddStringBody(JsonConvert.SerializeObject(options.Data, settings), contentType ?? ContentType.Json);
            }

            RestResponse response;
            // The retry policy is read from a static RetryConfiguration, so it applies to every
            // ApiClient; null means a single attempt.
            var retryPolicy = RetryConfiguration.AsyncRetryPolicy;
            if (retryPolicy == null)
            {
                response = await restClient.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
            }
            else
            {
                var outcome = await retryPolicy.ExecuteAndCaptureAsync(token => restClient.ExecuteAsync(request, token), cancellationToken).ConfigureAwait(false);
                // A response the policy kept retrying on is still the answer; an exception that
                // outlived the retries becomes a response with no status.
                response = outcome.Outcome == OutcomeType.Successful
                    ? outcome.Result
                    : outcome.FinalHandledResult ?? new RestResponse(request)
                    {
                        ResponseStatus = ResponseStatus.Error,
                        ErrorException = outcome.FinalException,
                        ErrorMessage = outcome.FinalException?.Message
                    };
            }

            return ToApiResponse<T>(response, settings);
        }

        private static ApiResponse<T> ToApiResponse<T>(RestResponse response, JsonSerializerSettings settings)
        {
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Header names are matched without regard to case, and repeated headers are joined
            // with a comma: two Set-Cookie headers a and b become "a, b". Content headers are
            // added after the response headers into the same map.
            foreach (var header in (response.Headers ?? Enumerable.Empty<HeaderParameter>()).Concat(response.ContentHeaders ?? Enumerable.Empty<HeaderParameter>()))
            {
                headers[header.Name] = headers.TryGetValue(header.Name, out var value) ? value + ", " + header.Value : header.Value;
            }

            var apiResponse = new ApiResponse<T>
            {
                StatusCode = response.StatusCode,
                Headers = headers,
                RawContent = response.Content,
                ErrorText = response.ErrorMessage,
                Exception = response.ErrorException,
                CorrelationId = headers.TryGetValue(CORRELATION_ID_HEADER, out var correlationId) ? correlationId : null
            };

            // Data is read only from a successful, non-empty answer. Otherwise it keeps its
            // default, and the caller judges the failure from StatusCode, ErrorText and Exception.
            if (response.IsSuccessful && !string.IsNullOrEmpty(response.Content))
            {
                try
                {
                    apiResponse.Data = JsonConvert.DeserializeObject<T>(response.Content, settings);
                }
                catch (JsonException e)
                {
                    // A body that is not valid JSON for T leaves Data at its default and puts the
                    // parse error in Exception.
                    apiResponse.Exception = e;
                }
            }

            return apiResponse;
        }
    }
}
