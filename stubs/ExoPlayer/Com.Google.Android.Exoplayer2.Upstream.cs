// Stand-in for ExoPlayer (Com.Google.Android.Exoplayer2.Upstream): no media is fetched here. The factories
// and the bandwidth meter are handed on to sources; the exceptions describe a failed load.
using Android.Content;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Upstream
{
    public interface ITransferListener : IJavaObject { }

    public interface IDataSourceFactory : IJavaObject { }

    public interface IAllocator : IJavaObject { }

    public class DataSpec : Java.Lang.Object
    {
        public DataSpec(global::Android.Net.Uri uri) { Uri = uri; }

        public global::Android.Net.Uri Uri { get; }
    }

    public class DefaultBandwidthMeter : Java.Lang.Object, ITransferListener
    {
        public class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }

            public DefaultBandwidthMeter Build() => new DefaultBandwidthMeter();
        }
    }

    public class DefaultHttpDataSourceFactory : Java.Lang.Object, IDataSourceFactory
    {
        public DefaultHttpDataSourceFactory(string userAgent) { }
        public DefaultHttpDataSourceFactory(string userAgent, ITransferListener listener) { }
    }

    public class DefaultDataSourceFactory : Java.Lang.Object, IDataSourceFactory
    {
        public DefaultDataSourceFactory(Context context, ITransferListener listener, IDataSourceFactory baseDataSourceFactory) { }
    }

    public class HttpDataSourceHttpDataSourceException : Java.Lang.Exception
    {
        public HttpDataSourceHttpDataSourceException(string message, DataSpec dataSpec) : base(message) { DataSpec = dataSpec; }

        public DataSpec DataSpec { get; }
    }

    public class HttpDataSourceInvalidResponseCodeException : HttpDataSourceHttpDataSourceException
    {
        /// <summary>
        /// Only the code is kept, folded into the message text; the library's exception also keeps
        /// the code and the message as its responseCode and responseMessage fields.
        /// </summary>
        public HttpDataSourceInvalidResponseCodeException(int responseCode, string responseMessage, DataSpec dataSpec)
            : base("Response code: " + responseCode, dataSpec) { }
    }
}
