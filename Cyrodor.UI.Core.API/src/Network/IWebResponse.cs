/*
 * A response whose body can be read asynchronously as bytes, a stream or a string, with the
 * content length, header lookup by name, and Dispose.
 */
using System.IO;
using System.Threading.Tasks;

namespace Cyrodor.UI.Core.API.Network
{
    public interface IWebResponse
    {
        long ContentLength { get; }
        void Dispose();
        string HeaderValue(string headerName);
        Task<byte[]> ReadAsByteArrayAsync();
        Task<Stream> ReadAsStreamAsync();
        Task<string> ReadAsStringAsync();
    }
}
