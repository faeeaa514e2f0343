/*
 * Describes a single web request: method, URI, content type, body bytes, correlation id, timeout
 * and a synchronous flag. GetResponse returns the outcome as a Promise of either an IWebResponse
 * or a string.
 */
using System;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.Network
{
    public enum WebClientMethod
    {
        Get,
        Post
    }

    public interface IWebClient
    {
        string ContentType { get; set; }
        string CorrelationID { get; set; }
        byte[] DataToSend { get; set; }
        WebClientMethod Method { get; set; }
        bool Synchronous { get; set; }
        long Timeout { get; set; }
        Uri Uri { get; set; }

        Promise<IWebResponse, string> GetResponse();
    }
}
