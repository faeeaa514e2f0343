// Stand-in for Google Cast (Android.Gms.Cast.Framework): there is no Cast device here, only the Cast routes a host
// or a test hands to the MediaRouter. A session starts on such a route; its media client is the receiver's player
// (Android.Gms.Cast.Framework.Media.cs).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Common.Apis;
using AndroidX.MediaRouter.App;
using AndroidX.MediaRouter.Media;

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

        /// <summary>Connected with a session, Connecting while one starts, else whether a Cast route is there.</summary>
        public int CastState => SessionManager.CurrentCastSession != null ? CastStates.Connected
            : SessionManager.IsStarting ? CastStates.Connecting
            : SessionManager.FindRoute(null) != null ? CastStates.NotConnected
            : CastStates.NoDevicesAvailable;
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

    /// <summary>
    /// Starts a session on the Cast route whose id the start intent carries and tells its listeners
    /// of the session's start and end.
    /// </summary>
    public class SessionManager : Java.Lang.Object
    {
        /// <summary>The extra in which the app's cast context puts the route to start a session on.</summary>
        private const string RouteIdKey = "CAST_INTENT_TO_CAST_ROUTE_ID_KEY";
        private readonly List<ISessionManagerListener> listeners = new List<ISessionManagerListener>();

        public CastSession CurrentCastSession { get; private set; }

        internal bool IsStarting { get; private set; }

        public void AddSessionManagerListener(ISessionManagerListener listener)
        {
            if (!listeners.Contains(listener)) listeners.Add(listener);
        }

        public void RemoveSessionManagerListener(ISessionManagerListener listener) => listeners.Remove(listener);

        public void StartSession(Intent intent)
        {
            var route = FindRoute(intent.GetStringExtra(RouteIdKey) ?? "");
            var session = new CastSession();
            if (route == null)
            {
                Tell(listener => listener.OnSessionStartFailed(session, PendingResult.Failed));
                return;
            }
            IsStarting = true;
            Tell(listener => listener.OnSessionStarting(session));
            IsStarting = false;
            CurrentCastSession = session;
            Tell(listener => listener.OnSessionStarted(session, session.SessionId));
        }

        /// <summary>Ends the session; stopCasting stops the receiver's media too.</summary>
        public void EndCurrentSession(bool stopCasting)
        {
            var session = CurrentCastSession;
            if (session == null) return;
            Tell(listener => listener.OnSessionEnding(session));
            if (stopCasting) session.RemoteMediaClient.Stop();
            CurrentCastSession = null;
            Tell(listener => listener.OnSessionEnded(session, 0));
        }

        /// <summary>The Cast route with the id, or any Cast route for a null id.</summary>
        internal static MediaRouter.RouteInfo FindRoute(string routeId)
        {
            foreach (var route in MediaRouter.GetInstance(null).Routes)
            {
                if ((routeId == null || route.Id == routeId) && route.SupportsControlCategory(CastMediaControlIntent.CategoryForRemotePlayback()))
                {
                    return route;
                }
            }
            return null;
        }

        private void Tell(Action<ISessionManagerListener> call)
        {
            foreach (var listener in listeners.ToArray()) call(listener);
        }
    }

    /// <summary>A session with the receiver: its media client and the message channels the app opens.</summary>
    public class CastSession : Java.Lang.Object
    {
        private readonly Dictionary<string, CastClass.IMessageReceivedCallback> channels = new Dictionary<string, CastClass.IMessageReceivedCallback>();

        internal CastSession() { }

        internal string SessionId { get; } = Guid.NewGuid().ToString("N");

        public Media.RemoteMediaClient RemoteMediaClient { get; } = new Media.RemoteMediaClient();

        public void SetMessageReceivedCallbacks(string @namespace, CastClass.IMessageReceivedCallback callbacks) => channels[@namespace] = callbacks;

        public void RemoveMessageReceivedCallbacks(string @namespace) => channels.Remove(@namespace);

        /// <summary>A message on a channel the app opened reaches the receiver, which logs it.</summary>
        public PendingResult SendMessage(string @namespace, string message)
        {
            if (!channels.ContainsKey(@namespace)) return new PendingResult(PendingResult.Failed);
            Android.Util.Log.Info(Media.RemoteMediaClient.Tag, "message " + @namespace + " " + message);
            return new PendingResult(PendingResult.Success);
        }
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
