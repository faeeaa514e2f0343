// Stand-in for Google Cast (Android.Gms.Cast.Framework): the Cast device is not here, so no device is
// ever found and no session starts.
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Common.Apis;
using AndroidX.MediaRouter.App;

namespace Android.Gms.Cast.Framework
{
    public static class CastStates
    {
        public const int NoDevicesAvailable = 1;
        public const int NotConnected = 2;
        public const int Connecting = 3;
        public const int Connected = 4;
    }

    public class CastContext : Java.Lang.Object
    {
        private static CastContext sharedInstance;

        private CastContext() { }

        public static CastContext GetSharedInstance(Context context)
        {
            if (sharedInstance == null || sharedInstance.IsDisposed)
            {
                sharedInstance = new CastContext();
            }

            return sharedInstance;
        }

        public SessionManager SessionManager { get; } = new SessionManager();

        public int CastState => CastStates.NoDevicesAvailable;
    }

    public interface ISessionManagerListener : Android.Runtime.IJavaObject
    {
        void OnSessionEnded(Java.Lang.Object session, int error);
        void OnSessionEnding(Java.Lang.Object session);
        void OnSessionResumed(Java.Lang.Object session, bool wasSuspended);
        void OnSessionResumeFailed(Java.Lang.Object session, int error);
        void OnSessionResuming(Java.Lang.Object session, string sessionId);
        void OnSessionStarted(Java.Lang.Object session, string sessionId);
        void OnSessionStartFailed(Java.Lang.Object session, int error);
        void OnSessionStarting(Java.Lang.Object session);
        void OnSessionSuspended(Java.Lang.Object session, int reason);
    }

    public class SessionManager : Java.Lang.Object
    {
        /// <summary>
        /// Always null: with no device there is never a session.
        /// </summary>
        public CastSession CurrentCastSession => null;

        public void AddSessionManagerListener(ISessionManagerListener listener) { }

        public void RemoveSessionManagerListener(ISessionManagerListener listener) { }

        public void StartSession(Intent intent) { }

        public void EndCurrentSession(bool stopCasting) { }
    }

    public class CastSession : Java.Lang.Object
    {
        public Media.RemoteMediaClient RemoteMediaClient { get; }

        public void SetMessageReceivedCallbacks(string @namespace, CastClass.IMessageReceivedCallback callbacks) { }

        public void RemoveMessageReceivedCallbacks(string @namespace) { }

        public PendingResult SendMessage(string @namespace, string message) => null;
    }

    public class SessionProvider : Java.Lang.Object
    {
    }

    public class CastOptions : Java.Lang.Object
    {
        public string ReceiverApplicationId { get; private set; }
        public bool StopReceiverApplicationWhenEndingSession { get; private set; }

        public class Builder : Java.Lang.Object
        {
            private readonly CastOptions options = new CastOptions();

            public Builder SetReceiverApplicationId(string receiverApplicationId) { options.ReceiverApplicationId = receiverApplicationId; return this; }
            public Builder SetStopReceiverApplicationWhenEndingSession(bool stop) { options.StopReceiverApplicationWhenEndingSession = stop; return this; }
            public CastOptions Build() => options;
        }
    }

    public interface IOptionsProvider : Android.Runtime.IJavaObject
    {
        IList<SessionProvider> GetAdditionalSessionProviders(Context appContext);
        CastOptions GetCastOptions(Context appContext);
    }

    public static class CastButtonFactory
    {
        public static void SetUpMediaRouteButton(Context context, MediaRouteButton mediaRouteButton) { }
    }
}

namespace Android.Gms.Cast.Framework.Media
{
    public class RemoteMediaClient : Java.Lang.Object
    {
        public long ApproximateStreamPosition => 0;
        public long StreamDuration => 0;
        public MediaStatus MediaStatus => null;

        public PendingResult Load(MediaInfo mediaInfo, MediaLoadOptions options) => null;
        public PendingResult Play() => null;
        public PendingResult Pause() => null;
        public PendingResult Stop() => null;
        public PendingResult Seek(MediaSeekOptions options) => null;

        public void RegisterCallback(Callback callback) { }
        public void UnregisterCallback(Callback callback) { }
        public bool AddProgressListener(IProgressListener listener, long periodInMs) => false;
        public void RemoveProgressListener(IProgressListener listener) { }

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
