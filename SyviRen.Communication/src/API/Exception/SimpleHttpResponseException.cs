/*
 * Exception pairing an HTTP status code with the response content, which the base constructor
 * turns into Message.
 */
using System;
using System.Net;

namespace SyviRen.Communication.API.Exception
{
    public class SimpleHttpResponseException : System.Exception
    {
        public SimpleHttpResponseException(HttpStatusCode statusCode, string content) : base(content)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; }
    }
}
