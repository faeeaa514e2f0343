/*
 * An internal HTTP client abstraction with default headers, a timeout, and GET and POST by Uri.
 * Dispose is declared directly rather than through IDisposable, so a using statement cannot take
 * this type.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Cyrodor.UI.Core.API.Network
{
    internal interface IHttpClient
    {
        HttpRequestHeaders DefaultRequestHeaders { get; }
        TimeSpan Timeout { get; set; }
        void Dispose();
        Task<HttpResponseMessage> GetAsync(Uri requestUri);
        Task<HttpResponseMessage> PostAsync(Uri requestUri, HttpContent content);
    }
}
