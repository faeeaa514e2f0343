using System.Collections.Generic;

namespace MobileAPI.Client
{
    /// <summary>
    /// Settings of the MobileAPI client: base path, timeout, default headers and API keys.
    /// </summary>
    public class Configuration : IReadableConfiguration
    {
        /// <summary>
        /// Turns an HTTP error status (400 and above) or a request that got no answer (status 0)
        /// into an <see cref="ApiException"/>; any other response passes (null).
        /// </summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            var status = (int)response.StatusCode;
            if (status >= 400)
                return new ApiException(status, $"Error calling {methodName}: {response.RawContent}", response.RawContent, response.Headers)
                {
                    CorrelationId = response.CorrelationId
                };
            if (status == 0)
                return new ApiException(status, $"Error calling {methodName}: {response.ErrorText}", response.ErrorText)
                {
                    CorrelationId = response.CorrelationId
                };
            return null;
        };

        /// <inheritdoc/>
        public string BasePath { get; set; }

        /// <inheritdoc/>
        public int Timeout { get; set; }

        /// <inheritdoc/>
        public string DateTimeFormat { get; set; }

        /// <inheritdoc/>
        public IDictionary<string, string> DefaultHeaders { get; set; } = new Dictionary<string, string>();

        /// <inheritdoc/>
        public IDictionary<string, string> ApiKey { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Stores the key sent in the header of that name.
        /// </summary>
        public void AddApiKey(string key, string value)
        {
            ApiKey[key] = value;
        }

        /// <inheritdoc/>
        public string GetApiKeyWithPrefix(string apiKeyIdentifier)
        {
            return ApiKey.TryGetValue(apiKeyIdentifier, out var key) ? key : null;
        }

        /// <summary>
        /// A new configuration holding first's settings overlaid with every setting second has:
        /// second's base path, timeout and date format where set, and both sets of headers and
        /// keys, second's winning on the same name.
        /// </summary>
        public static IReadableConfiguration MergeConfigurations(IReadableConfiguration first, IReadableConfiguration second)
        {
            var merged = new Configuration
            {
                BasePath = second.BasePath ?? first.BasePath,
                Timeout = second.Timeout > 0 ? second.Timeout : first.Timeout,
                DateTimeFormat = second.DateTimeFormat ?? first.DateTimeFormat
            };
            foreach (var source in new[] { first, second })
            {
                foreach (var header in source.DefaultHeaders)
                    merged.DefaultHeaders[header.Key] = header.Value;
                foreach (var apiKey in source.ApiKey)
                    merged.ApiKey[apiKey.Key] = apiKey.Value;
            }
            return merged;
        }
    }
}
