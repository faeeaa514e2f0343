// Stand-in for ExoPlayer (Com.Google.Android.Exoplayer2.Extractor, .Util, .Offline): no media decoding here.
using Android.Content;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Extractor
{
    public interface IExtractorsFactory : IJavaObject { }

    public class DefaultExtractorsFactory : Java.Lang.Object, IExtractorsFactory { }
}

namespace Com.Google.Android.Exoplayer2.Util
{
    public static class Util
    {
        /// <summary>
        /// The context is not read, so no app version appears, and no library version follows
        /// ExoPlayerLib, unlike the library's user agent.
        /// </summary>
        public static string GetUserAgent(Context context, string applicationName) =>
            applicationName + " (Linux;Android " + global::Android.OS.Build.VERSION.Release + ") ExoPlayerLib";
    }
}

namespace Com.Google.Android.Exoplayer2.Offline
{
    public class StreamKey : Java.Lang.Object { }
}
