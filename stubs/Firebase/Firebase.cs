// Stand-in for Firebase (cloud messaging, analytics): there is no Firebase service here; no push message arrives unless a host delivers one, and analytics are kept in memory.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }
        public virtual void OnNewToken(string token) { }
    }

    public class RemoteMessage : Java.Lang.Object
    {
        readonly Notification notification;

        public RemoteMessage(IDictionary<string, string> data, Notification notification)
        {
            Data = data ?? new Dictionary<string, string>();
            this.notification = notification;
        }

        public IDictionary<string, string> Data { get; }

        public Notification GetNotification() => notification;

        public class Notification : Java.Lang.Object
        {
            public Notification(string title, string body) { Title = title; Body = body; }

            public string Title { get; }
            public string Body { get; }
        }
    }
}

namespace Firebase.Analytics
{
    /// <summary>Keeps the events, user properties and screen names it is given, in order.</summary>
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        static readonly FirebaseAnalytics instance = new FirebaseAnalytics();

        public static FirebaseAnalytics GetInstance(Context context) => instance;

        public List<KeyValuePair<string, Bundle>> Events { get; } = new List<KeyValuePair<string, Bundle>>();
        public Dictionary<string, string> UserProperties { get; } = new Dictionary<string, string>();
        public string CurrentScreen { get; private set; }

        public void LogEvent(string name, Bundle parameters)
        {
            lock (Events) Events.Add(new KeyValuePair<string, Bundle>(name, parameters));
        }

        public void SetUserProperty(string name, string value)
        {
            lock (UserProperties) UserProperties[name] = value;
        }

        /// <summary>
        /// Only the screen name is kept here; the activity and the class override are ignored,
        /// whereas Firebase Analytics records the screen view with its class.
        /// </summary>
        public void SetCurrentScreen(Activity activity, string screenName, string screenClassOverride) => CurrentScreen = screenName;
    }
}
