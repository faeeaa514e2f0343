/*
 * Drives the Salesforce Marketing Cloud SDK through static fields that the nested listener classes
 * share. Initialize stores the context and configures the SDK with push settings chosen by
 * AppType.Brand. Once the SDK and its push module are ready, it records DeviceId and installs an
 * in-app message listener. While in-app messaging is disabled, that listener holds messages back
 * and remembers the last id. EnableInAppMessaging(true) then has the push module show that message
 * and clears the id. SetContactKey stores the key and returns a task that completes with true once
 * the ready SDK has set the key as the profile id.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.App;
using Com.Salesforce.Marketingcloud;
using Com.Salesforce.Marketingcloud.Notifications;
using Com.Salesforce.Marketingcloud.Sfmcsdk;
using Com.Salesforce.Marketingcloud.Sfmcsdk.Modules;
using Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Push;
using Java.Lang;
using Kotlin.Jvm.Functions;
using static Com.Salesforce.Marketingcloud.Notifications.NotificationManager;
using Com.Salesforce.Marketingcloud.Messages.Iam;
using Android.Net;
using Com.Salesforce.Marketingcloud.Messages;
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Logging;

namespace SyviRen.Android.MarketingCloud
{
    public static class MarketingCloudManagerAndroid
    {
        /// <summary>
        /// This is the key that SdkReadyListenerForContactKey applies. A second call before the SDK
        /// is ready replaces it, so only the latest value is sent.
        /// </summary>
        private static string _contactKey;
        /// <summary>
        /// SdkReadyListenerForContactKey completes and clears this once the profile id is set.
        /// </summary>
        private static TaskCompletionSource<bool> _contactKeyTcs;
        private static Context _context;
        private static InAppMessageListener _inAppMessageListener;
        /// <summary>
        /// Starts false, so in-app messages are held back until EnableInAppMessaging(true) is
        /// called.
        /// </summary>
        private static bool _isInAppMessagingEnabled;
        /// <summary>
        /// A later suppressed message replaces this id, so at most one held message is replayed.
        /// </summary>
        private static string _savedInAppMessageId;
        /// <summary>
        /// Stays null until PushModuleReadyListenerForInit has run.
        /// </summary>
        public static string DeviceId { get; private set; }

        public static void EnableInAppMessaging(bool enabled)
        {
            _isInAppMessagingEnabled = enabled;
            // Example: a message arrives while messaging is disabled and its id is saved. Enabling
            // then requests the SDK and shows that message. Enabling when no id is saved only sets
            // the flag.
            if (_isInAppMessagingEnabled && !string.IsNullOrWhiteSpace(_savedInAppMessageId))
                SFMCSdk.RequestSdk(new SdkReadyListenerForShowMessage());
        }

        public static void Initialize(Context ctx)
        {
            // Stored before Configure because ModuleBuilderFunction passes _context to Build.
            _context = ctx;

            SFMCSdk.Configure(
                _context, 
                SFMCSdkModuleConfig.Build(new ModuleBuilderFunction()), 
                new InitListenerFunction());

            SFMCSdk.RequestSdk(listener: new SdkReadyListenerForInit());
        }

        public static Task<bool> SetContactKey(string key)
        {
            _contactKey = key;
            var tcs = new TaskCompletionSource<bool>();
            _contactKeyTcs = tcs;
            SFMCSdk.RequestSdk(listener: new SdkReadyListenerForContactKey());
            return tcs.Task;
        }

        class InitListenerFunction : Object, IFunction1
        {
            public Object Invoke(Object p0)
            {
                // Any argument that is not an initialization status yields null.
                if (p0 is SFMCSdkInitializationStatus status)
                {
                    // Only Status 1 is logged as success, and any other value is logged as an
                    // error. The status is returned in both cases.
                    if (status.Status == 1)
                    {
                        Logs.Debug("Marketingcloud sdk was initialized with success!", "sk_ui");
                    }
                    else
                    {
                        Logs.Error(
                            "Something went wrong with the marketingcloud initialization which makes the SDK unusable", "sk_ui");
                    }

                    return status;
                }

                return null;
            }
        }


        class ModuleBuilderFunction : Object, IFunction1
        {
            public Object Invoke(Object p0)
            {
                if (p0 is SFMCSdkModuleConfig.Builder builder)
                {
                    // Each brand-dependent value uses the Cyrodor choice when AppType.Brand is
                    // Cyrodor and the other brand's choice otherwise. The brand must therefore be
                    // set before the SDK builds this config.
                    var iconIntDrawableId = AppType.Brand == AppBrand.Cyrodor
                        ? Resource.Drawable.ic_notification_new_sk_small
                        : Resource.Drawable.ic_notification_new_rckr_small;

                    var appId = AppType.Brand == AppBrand.Cyrodor
                        ? "YOUR_SK_APPLICATION_ID"
                        : "YOUR_SECOND_BRAND_APPLICATION_ID";

                    var accessToken = AppType.Brand == AppBrand.Cyrodor
                        ? "YOUR_SK_ACCESS_TOKEN"
                        : "YOUR_SECOND_BRAND_ACCESS_TOKEN";
                    
                    // Notifications use the brand's small icon, the launch-intent and channel
                    // providers below, and UrlHandler for links. Analytics is on, while
                    // geofencing, proximity and PI analytics are off.
                    builder.PushModuleConfig = MarketingCloudConfig
                        .InvokeBuilder()
                        .SetApplicationId(appId)
                        .SetAccessToken(accessToken)
                        .SetSenderId("YOUR_SENDER_ID") 
                        .SetMid("YOUR_MID")
                        .SetMarketingCloudServerUrl("https://marketingcloud.example/")
                        .SetAnalyticsEnabled(true)
                        .SetGeofencingEnabled(false)
                        .SetPiAnalyticsEnabled(false)
                        .SetProximityEnabled(false)
                        .SetNotificationCustomizationOptions(NotificationCustomizationOptions
                            .Create(iconIntDrawableId, new NotificationLaunchIntentProvider(), new NotificationChannelIdProvider()))
                        .SetUrlHandler(new UrlHandler())
                        .Build(_context);

                    return builder;
                }

                return null;
            }
        }

        class InAppMessageListener : Object, IInAppMessageManagerEventListener
        {
            public void DidCloseMessage(InAppMessage message)
            {
            }

            public void DidShowMessage(InAppMessage message)
            {
            }

            public bool ShouldShowMessage(InAppMessage message)
            {
                // Returning false suppresses the message. Its id is kept so that
                // EnableInAppMessaging can show it later.
                if (!_isInAppMessagingEnabled)
                {
                    _savedInAppMessageId = message.Id();
                }

                return _isInAppMessagingEnabled;
            }
        }

        class NotificationChannelIdProvider : Object, INotificationChannelIdProvider
        {
            public string GetNotificationChannelId(Context p0, NotificationMessage p1)
            {
                // Must match the channel id that SKApplication creates on Android O and later.
                return "karaoke_notification";
            }
        }

        class NotificationLaunchIntentProvider : Object, INotificationLaunchIntentProvider
        {
            public PendingIntent GetNotificationPendingIntent(Context context, NotificationMessage message)
            {
                // A random request code makes each notification's PendingIntent distinct, so
                // UpdateCurrent does not replace the extras of another pending notification.
                var randomRequestCode = new System.Random().Next();
                var openDirect = message.Url();

                var intent = new Intent(context, typeof(MainActivity));
                // This key has the same value as
                // MarketingCloudUtilsAndroid.MARKETINGCLOUD_OPENDIRECT_KEY.
                intent.PutExtra("MarketingCloudOpenDirectKey", openDirect);
                
                var pendingIntent = PendingIntent.GetActivity(
                    context,
                    randomRequestCode,
                    intent,
                    PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent);

                //it is recommended that you redirect through this method first to support analytics
                return RedirectIntentForAnalytics(context, pendingIntent, message, true);
            }
        }
        
        class PushModuleReadyListenerForInit : Object, IPushModuleReadyListener
        {
            public void Ready(PushModuleInterface module)
            {
                // DeviceId becomes available to GetMarketingCloudDeviceId from this point.
                DeviceId = module.RegistrationManager.DeviceId;
                _inAppMessageListener = new InAppMessageListener();
                module.InAppMessageManager.SetInAppMessageListener(_inAppMessageListener);
            }
            /// <summary>
            /// This overload forwards only push modules to the typed overload and ignores other
            /// module types.
            /// </summary>
            public void Ready(IModuleInterface module)
            {
                if (module is PushModuleInterface pushModuleInterface)
                {
                    Ready(pushModuleInterface);
                }
            }
        }

        class PushModuleReadyListenerForShowMessage : Object, IPushModuleReadyListener
        {
            public void Ready(PushModuleInterface module)
            {
                // The id is cleared after showing so the same held message is not replayed twice.
                module.InAppMessageManager.ShowMessage(_savedInAppMessageId);
                _savedInAppMessageId = null;
            }
            public void Ready(IModuleInterface module)
            {
                if (module is PushModuleInterface pushModuleInterface)
                {
                    Ready(pushModuleInterface);
                }
            }
        }

        class SdkReadyListenerForContactKey : Object, ISFMCSdkReadyListener
        {
            public void Ready(SFMCSdk sdk)
            {
                sdk.Identity.SetProfileId(_contactKey);
                // The null-conditional call means a ready callback that arrives after the task was
                // completed and cleared does nothing.
                _contactKeyTcs?.SetResult(true);
                _contactKeyTcs = null;
            }
        }

        class SdkReadyListenerForInit : Object, ISFMCSdkReadyListener
        {
            public void Ready(SFMCSdk sdk)
            {
                // Passes a PushModuleReadyListenerForInit, whose Ready records DeviceId and
                // installs the in-app listener.
                sdk.Mp(new PushModuleReadyListenerForInit());
            }
        }

        class SdkReadyListenerForShowMessage : Object, ISFMCSdkReadyListener
        {
            public void Ready(SFMCSdk sdk)
            {
                // Passes a PushModuleReadyListenerForShowMessage, which shows the saved message.
                sdk.Mp(new PushModuleReadyListenerForShowMessage());
            }
        }

        class UrlHandler : Object, IUrlHandler
        {
            public PendingIntent HandleUrl(Context context, string url, string p2)
            {
                var requestCode = new System.Random().Next();
                // Wraps the URL in a view intent so that any app able to handle it opens it. The
                // request code is random for the same reason as in the launch provider.
                var intent = new Intent(Intent.ActionView, Uri.Parse(url));
                return PendingIntent.GetActivity(context, requestCode, intent, PendingIntentFlags.Immutable | PendingIntentFlags.UpdateCurrent);
            }
        }
    }
}
