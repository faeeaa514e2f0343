// Stand-in for the FFImageLoading image service: the library is not served on NuGet.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using FFImageLoading.Work;

namespace FFImageLoading
{
    /// <summary>
    /// Makes load tasks and keeps the bytes of every loaded image in a memory cache keyed by path.
    /// </summary>
    public class ImageService
    {
        private static readonly Lazy<HttpClient> Http = new Lazy<HttpClient>(() => new HttpClient());

        private readonly ConcurrentDictionary<string, byte[]> memoryCache = new ConcurrentDictionary<string, byte[]>();

        public static ImageService Instance { get; } = new ImageService();

        public TaskParameter LoadUrl(string url) => new TaskParameter(url);

        public TaskParameter LoadFile(string filepath) => new TaskParameter(filepath);

        public void InvalidateMemoryCache() => memoryCache.Clear();

        public bool TryGetCached(string path, out byte[] data) => memoryCache.TryGetValue(path ?? string.Empty, out data);

        /// <summary>
        /// Reads the image from the cache, an http(s) address or a file path.
        /// </summary>
        internal async Task<byte[]> ReadAsync(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("No image path.", nameof(path));
            }

            if (memoryCache.TryGetValue(path, out var cached))
            {
                return cached;
            }

            byte[] data;
            if (Uri.TryCreate(path, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                data = await Http.Value.GetByteArrayAsync(uri).ConfigureAwait(false);
            }
            else
            {
                data = File.ReadAllBytes(path);
            }

            memoryCache[path] = data;
            return data;
        }
    }
}
