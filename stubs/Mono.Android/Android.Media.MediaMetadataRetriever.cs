// Stand-in for the Android platform (Android.Media.MediaMetadataRetriever): there are no media codecs here. It
// fetches the address (an HTTP GET) and reads a media's length from the header of a PCM WAV file, whose own
// bytes state it (data size / byte rate); anything else fails to load, as a file no extractor takes does.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Android.Media
{
    public enum MetadataKey { Duration = 9 }

    public class MediaMetadataRetriever : Java.Lang.Object
    {
        long? durationMs;

        /// <summary>Fails with a RuntimeException (its cause the fetch's failure) when nothing readable is served.</summary>
        public void SetDataSource(string uri, IDictionary<string, string> headers)
        {
            try
            {
                var request = WebRequest.Create(uri);
                if (headers != null) foreach (var header in headers) request.Headers[header.Key] = header.Value;
                using (var response = request.GetResponse())
                using (var body = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(body);
                    durationMs = WavDurationMs(body.ToArray());
                }
            }
            catch (System.Exception e) when (e is WebException || e is IOException || e is System.UriFormatException || e is System.NotSupportedException)
            {
                throw new Java.Lang.RuntimeException("setDataSource failed: " + e.Message, e);
            }
            if (durationMs == null) throw new Java.Lang.RuntimeException("setDataSource failed: no extractor for " + uri);
        }

        public string ExtractMetadata(MetadataKey keyCode) => keyCode == MetadataKey.Duration ? durationMs?.ToString() : null;

        public void Release() => durationMs = null;

        /// <summary>The "fmt " chunk's byte rate and the "data" chunk's size of a RIFF/WAVE file, else null.</summary>
        static long? WavDurationMs(byte[] file)
        {
            if (file.Length < 12 || Encoding.ASCII.GetString(file, 0, 4) != "RIFF" || Encoding.ASCII.GetString(file, 8, 4) != "WAVE") return null;
            long byteRate = 0;
            for (long chunk = 12; chunk + 8 <= file.Length; chunk += 8 + System.BitConverter.ToUInt32(file, (int)chunk + 4))
            {
                var id = Encoding.ASCII.GetString(file, (int)chunk, 4);
                if (id == "fmt " && chunk + 20 <= file.Length) byteRate = System.BitConverter.ToUInt32(file, (int)chunk + 16);
                if (id == "data") return byteRate > 0 ? System.BitConverter.ToUInt32(file, (int)chunk + 4) * 1000L / byteRate : (long?)null;
            }
            return null;
        }
    }
}
