/*
 * HttpClient subclass that satisfies IHttpClient by forwarding each interface member to the
 * inherited HttpClient member of the same name, so disposal and header handling are HttpClient's
 * own.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Cyrodor.UI.Core.API.Network
{
    class HttpWrapper : HttpClient, IHttpClient
    {
        HttpRequestHeaders IHttpClient.DefaultRequestHeaders => DefaultRequestHeaders;

        TimeSpan IHttpClient.Timeout
        {
            get { return Timeout; }
            set { Timeout = value; }
        }

        Task<HttpResponseMessage> IHttpClient.GetAsync(Uri requestUri)
        {
            return GetAsync(requestUri);
        }

        Task<HttpResponseMessage> IHttpClient.PostAsync(Uri requestUri, HttpContent content)
        {
            return PostAsync(requestUri, content);
        }
    }
}
