using System;
using System.Collections.Generic;
using System.Net;

namespace MobileAPI.Client
{
    /// <summary>
    /// What came back from one call, whatever its data type; read by the <see cref="ExceptionFactory"/>.
    /// </summary>
    public interface IApiResponse
    {
        /// <summary>
        /// HTTP status code, 0 when no answer arrived.
        /// </summary>
        HttpStatusCode StatusCode { get; }

        /// <summary>
        /// Response headers by name; repeated headers are joined with ", ".
        /// </summary>
        IDictionary<string, string> Headers { get; }

        /// <summary>
        /// The response body as received.
        /// </summary>
        string RawContent { get; }

        /// <summary>
        /// Description of the transport error, if any.
        /// </summary>
        string ErrorText { get; }

        /// <summary>
        /// Transport or deserialization error, if any.
        /// </summary>
        Exception Exception { get; }

        /// <summary>
        /// The server's correlation id for the call, from the "correlation-id" response header.
        /// </summary>
        string CorrelationId { get; }
    }
}
