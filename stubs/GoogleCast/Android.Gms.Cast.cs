// Stand-in for Google Cast (Android.Gms.Cast): the Cast device is not here.
using System.Collections.Generic;
using Org.Json;

namespace Android.Gms.Cast
{
    public class CastDevice : Java.Lang.Object
    {
        /// <summary>
        /// DeviceId and FriendlyName can be set here, while the Cast SDK's CastDevice gives them
        /// only to read.
        /// </summary>
        public string DeviceId { get; set; }

        public string FriendlyName { get; set; }
    }

    public static class CastClass
    {
        public interface IMessageReceivedCallback : Android.Runtime.IJavaObject
        {
            void OnMessageReceived(CastDevice castDevice, string @namespace, string message);
        }
    }

    public static class CastMediaControlIntent
    {
        public static string CategoryForRemotePlayback() => "com.google.android.gms.cast.CATEGORY_CAST_REMOTE_PLAYBACK";
    }

    public class MediaMetadata : Java.Lang.Object
    {
        public const int MediaTypeGeneric = 0;
        public const int MediaTypeMovie = 1;
        public const int MediaTypeTvShow = 2;
        public const int MediaTypeMusicTrack = 3;
        public const int MediaTypePhoto = 4;

        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public MediaMetadata(int mediaType) { MediaType = mediaType; }

        public int MediaType { get; }

        public void PutString(string key, string value) => values[key] = value;

        public string GetString(string key) => values.TryGetValue(key, out var value) ? value : null;
    }

    public class MediaInfo : Java.Lang.Object
    {
        public const int StreamTypeInvalid = -1;
        public const int StreamTypeNone = 0;
        public const int StreamTypeBuffered = 1;
        public const int StreamTypeLive = 2;

        private MediaInfo(string contentId) { ContentId = contentId; }

        public string ContentId { get; }
        public int StreamType { get; private set; } = StreamTypeInvalid;
        public string ContentType { get; private set; }
        public MediaMetadata Metadata { get; private set; }
        public JSONObject CustomData { get; private set; }

        public class Builder : Java.Lang.Object
        {
            private readonly MediaInfo info;

            public Builder(string contentId) { info = new MediaInfo(contentId); }

            public Builder SetStreamType(int streamType) { info.StreamType = streamType; return this; }
            public Builder SetContentType(string contentType) { info.ContentType = contentType; return this; }
            public Builder SetMetadata(MediaMetadata metadata) { info.Metadata = metadata; return this; }
            public Builder SetCustomData(JSONObject customData) { info.CustomData = customData; return this; }
            public MediaInfo Build() => info;
        }
    }

    public class MediaLoadOptions : Java.Lang.Object
    {
        public bool Autoplay { get; private set; } = true;
        public long PlayPosition { get; private set; }

        public class Builder : Java.Lang.Object
        {
            private readonly MediaLoadOptions options = new MediaLoadOptions();

            public Builder SetAutoplay(bool autoplay) { options.Autoplay = autoplay; return this; }
            public Builder SetPlayPosition(long playPosition) { options.PlayPosition = playPosition; return this; }
            public MediaLoadOptions Build() => options;
        }
    }

    public class MediaSeekOptions : Java.Lang.Object
    {
        public long Position { get; private set; }

        public class Builder : Java.Lang.Object
        {
            private readonly MediaSeekOptions options = new MediaSeekOptions();

            public Builder SetPosition(long position) { options.Position = position; return this; }
            public MediaSeekOptions Build() => options;
        }
    }

    public class MediaStatus : Java.Lang.Object
    {
        public const int PlayerStateUnknown = 0;
        public const int PlayerStateIdle = 1;
        public const int PlayerStatePlaying = 2;
        public const int PlayerStatePaused = 3;
        public const int PlayerStateBuffering = 4;
        public const int PlayerStateLoading = 5;

        public const int IdleReasonNone = 0;
        public const int IdleReasonFinished = 1;
        public const int IdleReasonCanceled = 2;
        public const int IdleReasonInterrupted = 3;
        public const int IdleReasonError = 4;

        /// <summary>
        /// PlayerState, IdleReason and MediaInfo can be set here so that the media client can write
        /// its status into them; in the Cast SDK a MediaStatus is read-only to the app.
        /// </summary>
        public int PlayerState { get; set; }
        public int IdleReason { get; set; }
        public MediaInfo MediaInfo { get; set; }
    }
}
