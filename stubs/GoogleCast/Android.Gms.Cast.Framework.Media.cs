// Stand-in for a Google Cast receiver's media player (a device; there is none here), as a session's
// RemoteMediaClient reaches it. It plays nothing: it writes each command it gets to the log, reads the loaded media's
// length from its address, keeps the media status those commands give, with the position on a clock that ends the
// media at that length, and tells the registered callbacks and progress listeners on the main looper. Each request
// is answered at once: with success, or a failure for a load of media it cannot read.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android.Gms.Common.Apis;
using Android.Media;
using Android.OS;

namespace Android.Gms.Cast.Framework.Media
{
    public class RemoteMediaClient : Java.Lang.Object
    {
        internal const string Tag = "cast-receiver";

        private readonly Handler handler = new Handler(Looper.MainLooper);
        private readonly List<Callback> callbacks = new List<Callback>();
        private readonly Dictionary<IProgressListener, object> progressListeners = new Dictionary<IProgressListener, object>();
        /// <summary>Runs while the media plays, from the position the last command left.</summary>
        private readonly Stopwatch clock = new Stopwatch();
        private readonly Java.Lang.IRunnable end;
        private long clockStart;
        private long duration;

        internal RemoteMediaClient()
        {
            end = new Java.Lang.Runnable(() => Change(MediaStatus.PlayerStateIdle, duration, MediaStatus.IdleReasonFinished));
        }

        public long ApproximateStreamPosition => MediaStatus == null ? 0 : Math.Min(duration, clockStart + clock.ElapsedMilliseconds);

        public long StreamDuration => MediaStatus == null ? 0 : duration;

        public MediaStatus MediaStatus { get; private set; }

        public PendingResult Load(MediaInfo mediaInfo, MediaLoadOptions options)
        {
            Android.Util.Log.Info(Tag, "load " + mediaInfo.ContentId + " at " + options.PlayPosition + " ms, " + (options.Autoplay ? "play" : "paused"));
            MediaStatus = new MediaStatus { MediaInfo = mediaInfo };
            var length = MediaDuration(mediaInfo.ContentId);
            duration = length ?? 0;
            if (length == null)
            {
                Change(MediaStatus.PlayerStateIdle, 0, MediaStatus.IdleReasonError);
                return new PendingResult(PendingResult.Failed);
            }
            return Change(options.Autoplay ? MediaStatus.PlayerStatePlaying : MediaStatus.PlayerStatePaused, options.PlayPosition);
        }

        public PendingResult Play() => Command("play", MediaStatus.PlayerStatePlaying, ApproximateStreamPosition);

        public PendingResult Pause() => Command("pause", MediaStatus.PlayerStatePaused, ApproximateStreamPosition);

        public PendingResult Seek(MediaSeekOptions options) => Command("seek " + options.Position, MediaStatus?.PlayerState ?? 0, options.Position);

        public PendingResult Stop() => Command("stop", MediaStatus.PlayerStateIdle, 0, MediaStatus.IdleReasonCanceled);

        public void RegisterCallback(Callback callback)
        {
            if (!callbacks.Contains(callback)) callbacks.Add(callback);
        }

        public void UnregisterCallback(Callback callback) => callbacks.Remove(callback);

        /// <summary>The listener is told the position and duration every periodInMs while the media is loaded.</summary>
        public bool AddProgressListener(IProgressListener listener, long periodInMs)
        {
            var registration = new object();
            progressListeners[listener] = registration;
            void Report()
            {
                if (!progressListeners.TryGetValue(listener, out var current) || current != registration) return;
                if (MediaStatus != null) listener.OnProgressUpdated(ApproximateStreamPosition, StreamDuration);
                handler.PostDelayed(Report, periodInMs);
            }
            handler.PostDelayed(Report, periodInMs);
            return true;
        }

        public void RemoveProgressListener(IProgressListener listener) => progressListeners.Remove(listener);

        /// <summary>How long the media at the address plays, in ms; null for media the receiver cannot read.</summary>
        private static long? MediaDuration(string url)
        {
            var retriever = new MediaMetadataRetriever();
            try
            {
                retriever.SetDataSource(url, null);
                return long.Parse(retriever.ExtractMetadata(MetadataKey.Duration));
            }
            catch (Java.Lang.RuntimeException)
            {
                return null;
            }
            finally
            {
                retriever.Release();
            }
        }

        private PendingResult Command(string command, int playerState, long position, int idleReason = MediaStatus.IdleReasonNone)
        {
            Android.Util.Log.Info(Tag, command);
            return MediaStatus == null ? new PendingResult(PendingResult.Success) : Change(playerState, position, idleReason);
        }

        /// <summary>The media goes on from the position in the state; playing media ends at its end.</summary>
        private PendingResult Change(int playerState, long position, int idleReason = MediaStatus.IdleReasonNone)
        {
            MediaStatus.PlayerState = playerState;
            MediaStatus.IdleReason = idleReason;
            clockStart = Math.Min(duration, position);
            clock.Reset();
            handler.RemoveCallbacks(end);
            if (playerState == MediaStatus.PlayerStatePlaying)
            {
                clock.Start();
                handler.PostDelayed(end, duration - clockStart);
            }
            foreach (var callback in callbacks.ToArray()) callback.OnStatusUpdated();
            return new PendingResult(PendingResult.Success);
        }

        public abstract class Callback : Java.Lang.Object
        {
            public virtual void OnStatusUpdated() { }
            public virtual void OnMetadataUpdated() { }
            public virtual void OnQueueStatusUpdated() { }
            public virtual void OnPreloadStatusUpdated() { }
            public virtual void OnSendingRemoteMediaRequest() { }
            public virtual void OnAdBreakStatusUpdated() { }
        }

        public interface IProgressListener : Android.Runtime.IJavaObject
        {
            void OnProgressUpdated(long progressMs, long durationMs);
        }
    }
}
