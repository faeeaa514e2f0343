// Stand-in for the Salesforce Marketing Cloud SDK (SFMCSdk, push module, in-app messages): there is no Marketing Cloud service here; the SDK configures, hands its modules to whoever asks, and no push or in-app message arrives.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Com.Salesforce.Marketingcloud.Messages;
using Com.Salesforce.Marketingcloud.Notifications;
using Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Push;
using Kotlin.Jvm.Functions;

namespace Com.Salesforce.Marketingcloud
{
    public interface IUrlHandler : IJavaObject
    {
        PendingIntent HandleUrl(Context context, string url, string urlSource);
    }

    public sealed class MarketingCloudConfig : Java.Lang.Object
    {
        public string ApplicationId { get; private set; }
        public string AccessToken { get; private set; }
        public string SenderId { get; private set; }
        public string Mid { get; private set; }
        public string MarketingCloudServerUrl { get; private set; }
        public bool AnalyticsEnabled { get; private set; }
        public bool GeofencingEnabled { get; private set; }
        public bool PiAnalyticsEnabled { get; private set; }
        public bool ProximityEnabled { get; private set; }
        public NotificationCustomizationOptions NotificationCustomizationOptions { get; private set; }
        public IUrlHandler UrlHandler { get; private set; }

        public static Builder InvokeBuilder() => new Builder();

        public sealed class Builder : Java.Lang.Object
        {
            readonly MarketingCloudConfig config = new MarketingCloudConfig();

            public Builder SetApplicationId(string value) { config.ApplicationId = value; return this; }
            public Builder SetAccessToken(string value) { config.AccessToken = value; return this; }
            public Builder SetSenderId(string value) { config.SenderId = value; return this; }
            public Builder SetMid(string value) { config.Mid = value; return this; }
            public Builder SetMarketingCloudServerUrl(string value) { config.MarketingCloudServerUrl = value; return this; }
            public Builder SetAnalyticsEnabled(bool value) { config.AnalyticsEnabled = value; return this; }
            public Builder SetGeofencingEnabled(bool value) { config.GeofencingEnabled = value; return this; }
            public Builder SetPiAnalyticsEnabled(bool value) { config.PiAnalyticsEnabled = value; return this; }
            public Builder SetProximityEnabled(bool value) { config.ProximityEnabled = value; return this; }
            public Builder SetNotificationCustomizationOptions(NotificationCustomizationOptions value) { config.NotificationCustomizationOptions = value; return this; }
            public Builder SetUrlHandler(IUrlHandler value) { config.UrlHandler = value; return this; }

            /// <summary>An application id and an access token are required, as the SDK requires them.</summary>
            public MarketingCloudConfig Build(Context context)
            {
                if (string.IsNullOrEmpty(config.ApplicationId) || string.IsNullOrEmpty(config.AccessToken))
                    throw new Java.Lang.IllegalStateException("applicationId and accessToken are required");
                return config;
            }
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Notifications
{
    public sealed class NotificationMessage : Java.Lang.Object
    {
        readonly string url;
        public NotificationMessage(string url) { this.url = url; }
        public string Url() => url;
    }

    public sealed class NotificationCustomizationOptions : Java.Lang.Object
    {
        NotificationCustomizationOptions() { }

        public int SmallIconResId { get; private set; }
        public NotificationManager.INotificationLaunchIntentProvider LaunchIntentProvider { get; private set; }
        public NotificationManager.INotificationChannelIdProvider ChannelIdProvider { get; private set; }

        public static NotificationCustomizationOptions Create(int smallIconResId,
            NotificationManager.INotificationLaunchIntentProvider launchIntentProvider,
            NotificationManager.INotificationChannelIdProvider channelIdProvider) =>
            new NotificationCustomizationOptions { SmallIconResId = smallIconResId, LaunchIntentProvider = launchIntentProvider, ChannelIdProvider = channelIdProvider };
    }

    public sealed class NotificationManager
    {
        public interface INotificationChannelIdProvider : IJavaObject
        {
            string GetNotificationChannelId(Context context, NotificationMessage message);
        }

        public interface INotificationLaunchIntentProvider : IJavaObject
        {
            PendingIntent GetNotificationPendingIntent(Context context, NotificationMessage message);
        }

        /// <summary>There is no analytics service to go through: the intent is the one given.</summary>
        public static PendingIntent RedirectIntentForAnalytics(Context context, PendingIntent pendingIntent, NotificationMessage message, bool autoCancel) =>
            pendingIntent;
    }
}

namespace Com.Salesforce.Marketingcloud.Messages.Iam
{
    public sealed class InAppMessage : Java.Lang.Object
    {
        readonly string id;
        public InAppMessage(string id) { this.id = id; }
        public string Id() => id;
    }

    public interface IInAppMessageManagerEventListener : IJavaObject
    {
        void DidCloseMessage(InAppMessage message);
        void DidShowMessage(InAppMessage message);
        bool ShouldShowMessage(InAppMessage message);
    }
}

namespace Com.Salesforce.Marketingcloud.Messages
{
    /// <summary>In-app messages: none is downloaded here, so there is none to show.</summary>
    public sealed class InAppMessageManager : Java.Lang.Object
    {
        public Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerEventListener Listener { get; private set; }

        public void SetInAppMessageListener(Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerEventListener listener) => Listener = listener;

        /// <summary>
        /// ShowMessage does nothing here, and this stub never calls the listener set above, while
        /// the SDK's ShowMessage displays the in-app message with that id.
        /// </summary>
        public void ShowMessage(string messageId)
        {
        }
    }

    public sealed class RegistrationManager : Java.Lang.Object
    {
        /// <summary>The id this installation registers under, made once per process.</summary>
        public string DeviceId { get; } = Guid.NewGuid().ToString();
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Modules
{
    public interface IModuleInterface : IJavaObject { }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Push
{
    public sealed class PushModuleInterface : Java.Lang.Object, Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IModuleInterface
    {
        internal PushModuleInterface(Com.Salesforce.Marketingcloud.MarketingCloudConfig config) { Config = config; }

        public Com.Salesforce.Marketingcloud.MarketingCloudConfig Config { get; }
        public RegistrationManager RegistrationManager { get; } = new RegistrationManager();
        public InAppMessageManager InAppMessageManager { get; } = new InAppMessageManager();
    }

    public interface IPushModuleReadyListener : IJavaObject
    {
        void Ready(PushModuleInterface module);
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk
{
    public interface ISFMCSdkReadyListener : IJavaObject
    {
        void Ready(SFMCSdk sdk);
    }

    public sealed class SFMCSdkInitializationStatus : Java.Lang.Object
    {
        public const int Success = 1;
        public const int Failure = 2;

        public SFMCSdkInitializationStatus(int status) { Status = status; }
        public int Status { get; }
    }

    public sealed class SFMCSdkModuleConfig : Java.Lang.Object
    {
        public Com.Salesforce.Marketingcloud.MarketingCloudConfig PushModuleConfig { get; private set; }

        /// <summary>The module configuration that the builder function fills in.</summary>
        public static SFMCSdkModuleConfig Build(IFunction1 builderFunction)
        {
            var builder = new Builder();
            builderFunction.Invoke(builder);
            return new SFMCSdkModuleConfig { PushModuleConfig = builder.PushModuleConfig };
        }

        public sealed class Builder : Java.Lang.Object
        {
            public Com.Salesforce.Marketingcloud.MarketingCloudConfig PushModuleConfig { get; set; }
        }
    }

    public sealed class Identity : Java.Lang.Object
    {
        public string ProfileId { get; private set; }
        /// <summary>
        /// The profile id is only kept in ProfileId here, while the SDK also passes it on to its
        /// modules, such as push registration.
        /// </summary>
        public void SetProfileId(string profileId) => ProfileId = profileId;
    }

    /// <summary>
    /// The SDK: configured once, it answers each RequestSdk on the main looper; a request made before
    /// it is configured waits for the configuration.
    /// </summary>
    public sealed class SFMCSdk : Java.Lang.Object
    {
        static readonly object gate = new object();
        static readonly List<ISFMCSdkReadyListener> waiting = new List<ISFMCSdkReadyListener>();
        static SFMCSdk instance;

        readonly PushModuleInterface pushModule;

        SFMCSdk(SFMCSdkModuleConfig config) { pushModule = new PushModuleInterface(config.PushModuleConfig); }

        public Identity Identity { get; } = new Identity();

        public static void Configure(Context context, SFMCSdkModuleConfig config, IFunction1 initListener)
        {
            ISFMCSdkReadyListener[] ready;
            lock (gate)
            {
                var status = config.PushModuleConfig != null ? SFMCSdkInitializationStatus.Success : SFMCSdkInitializationStatus.Failure;
                if (status == SFMCSdkInitializationStatus.Success && instance == null) instance = new SFMCSdk(config);
                Post(() => initListener?.Invoke(new SFMCSdkInitializationStatus(status)));
                if (instance == null) return;
                ready = waiting.ToArray();
                waiting.Clear();
            }
            foreach (var listener in ready) Post(() => listener.Ready(instance));
        }

        public static void RequestSdk(ISFMCSdkReadyListener listener)
        {
            lock (gate)
            {
                if (instance == null)
                {
                    waiting.Add(listener);
                    return;
                }
            }
            Post(() => listener.Ready(instance));
        }

        /// <summary>The push module, handed to the listener on the main looper.</summary>
        public void Mp(IPushModuleReadyListener listener) => Post(() => listener.Ready(pushModule));

        static void Post(Action action) => new Handler(Looper.MainLooper).Post(action);
    }
}
