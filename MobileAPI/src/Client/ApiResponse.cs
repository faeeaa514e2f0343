using System;
using System.Collections.Generic;
using System.Net;

namespace MobileAPI.Client
{
    /// <summary>
    /// Status code, headers and deserialized data of one call.
    /// </summary>
    public class ApiResponse<T> : IApiResponse
    {
        /// <inheritdoc/>
        public HttpStatusCode StatusCode { get; set; }

        /// <inheritdoc/>
        public IDictionary<string, string> Headers { get; set; }

        /// <summary>
        /// The body read as T; default when the call failed or the body was empty.
        /// </summary>
        public T Data { get; set; }

        /// <inheritdoc/>
        public string RawContent { get; set; }

        /// <inheritdoc/>
        public string ErrorText { get; set; }

        /// <inheritdoc/>
        public Exception Exception { get; set; }

        /// <inheritdoc/>
        public string CorrelationId { get; set; }
    }
}
