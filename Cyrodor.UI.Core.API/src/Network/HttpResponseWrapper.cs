/*
 * Presents an HttpResponseMessage as an IWebResponse, exposing its content length, response
 * headers and body readers, and owns the message so Dispose releases it.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Cyrodor.UI.Core.API.Network
{
    class HttpResponseWrapper : IWebResponse
    {
        HttpResponseMessage httpResponseMessage;

        /// <summary>
        /// 0 when the response has no Content-Length header.
        /// </summary>
        public long ContentLength => httpResponseMessage.Content.Headers.ContentLength.GetValueOrDefault();

        public HttpResponseWrapper(HttpResponseMessage response)
        {
            httpResponseMessage = response;
        }

        /// <summary>
        /// A repeated call does nothing, since the message is set to null after its first disposal.
        /// </summary>
        public void Dispose()
        {
            if (httpResponseMessage != null)
            {
                httpResponseMessage.Dispose();
                httpResponseMessage = null;
            }
        }

        /// <summary>
        /// Looks only at response headers, not content headers such as Content-Type; returns null
        /// when the header is absent and the first value when there are several.
        /// </summary>
        public string HeaderValue(string headerName)
        {
            var result = httpResponseMessage.Headers.TryGetValues(headerName, out System.Collections.Generic.IEnumerable<string> headers);
            if (!result)
            {
                return null;
            }

            return headers.First();
        }

        public Task<byte[]> ReadAsByteArrayAsync()
        {
            return httpResponseMessage.Content.ReadAsByteArrayAsync();
        }

        public Task<Stream> ReadAsStreamAsync()
        {
            return httpResponseMessage.Content.ReadAsStreamAsync();
        }

        public Task<string> ReadAsStringAsync()
        {
            return httpResponseMessage.Content.ReadAsStringAsync();
        }
    }
}
