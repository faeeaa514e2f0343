using System;
using System.Collections.Generic;

namespace MobileAPI.Client
{
    /// <summary>
    /// A failed API call: the HTTP status (0 when no answer came) with the error body and headers.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public ApiException(int errorCode, string message, object errorContent, IDictionary<string, string> headers = null) : base(message)
        {
            ErrorCode = errorCode;
            ErrorContent = errorContent;
            Headers = headers;
        }

        /// <summary>
        /// HTTP status code of the failed call.
        /// </summary>
        public int ErrorCode { get; }

        /// <summary>
        /// Body of the error response, or the transport error text.
        /// </summary>
        public object ErrorContent { get; }

        /// <summary>
        /// Headers of the error response.
        /// </summary>
        public IDictionary<string, string> Headers { get; }

        /// <summary>
        /// The server's correlation id for the call.
        /// </summary>
        public string CorrelationId { get; set; }
    }
}
