/*
 * Exposes MarketingCloudManagerAndroid to shared code through IMarketingCloudUtils. Calls pass
 * straight through, except the device id, which falls back to a fixed text.
 */
using System;
using System.Threading.Tasks;
using SyviRen.Core.MarketingCloud;

namespace SyviRen.Android.MarketingCloud
{
    public class MarketingCloudUtilsAndroid : Java.Lang.Object, IMarketingCloudUtils
    {
        /// <summary>
        /// Same key that NotificationLaunchIntentProvider uses to put the message URL into the
        /// launch intent.
        /// </summary>
        public const string MARKETINGCLOUD_OPENDIRECT_KEY = "MarketingCloudOpenDirectKey";

        public void EnableInAppMessaging(bool isEnabled)
        {
            MarketingCloudManagerAndroid.EnableInAppMessaging(isEnabled);
        }

        public string GetMarketingCloudDeviceId()
        {
            try
            {
                // DeviceId is null until the push module is ready, so early callers get "Device Id
                // not registered" rather than null.
                return MarketingCloudManagerAndroid.DeviceId ?? "Device Id not registered";
            }
            catch (Exception)
            {
                return "Device Id not registered";
            }
        }

        public Task<bool> SetContactKey(string key) => MarketingCloudManagerAndroid.SetContactKey(key);
    }
}
