using System.Collections.Generic;

namespace MobileAPI.Client
{
    /// <summary>
    /// Read-only view of the settings an API call is made with.
    /// </summary>
    public interface IReadableConfiguration
    {
        /// <summary>
        /// Server address the request paths are appended to.
        /// </summary>
        string BasePath { get; }

        /// <summary>
        /// Request timeout in milliseconds; 0 leaves the HTTP client's own timeout.
        /// </summary>
        int Timeout { get; }

        /// <summary>
        /// Format of dates written into request bodies; null keeps the JSON default.
        /// </summary>
        string DateTimeFormat { get; }

        /// <summary>
        /// Headers sent with every request.
        /// </summary>
        IDictionary<string, string> DefaultHeaders { get; }

        /// <summary>
        /// API keys by the name of the header that carries them.
        /// </summary>
        IDictionary<string, string> ApiKey { get; }

        /// <summary>
        /// The API key stored for the identifier, or null when there is none.
        /// </summary>
        string GetApiKeyWithPrefix(string apiKeyIdentifier);
    }
}
