using Polly;
using RestSharp;

namespace MobileAPI.Client
{
    /// <summary>
    /// Retry policy applied to every HTTP call of the API client.
    /// </summary>
    public static class RetryConfiguration
    {
        /// <summary>
        /// Policy each call runs under; null sends each request once.
        /// </summary>
        public static AsyncPolicy<RestResponse> AsyncRetryPolicy { get; set; }
    }
}
