/*
 * Shared ad settings: a default banner ad unit path, banner pixel sizes for phone (320×50) and
 * tablet (728×90), a logging channel name, and a duration setting.
 */
namespace SyviRen.UI.Core.API.Ads
{
    public static class AdsConstants
    {
        public const string BANNER_AD_UNIT_DEFAULT = "/YOUR_NETWORK_CODE/YOUR_AD_UNIT";
        public const int PHONE_BANNER_AD_WIDTH = 320;
        public const int PHONE_BANNER_AD_HEIGHT = 50;
        public const int TABLET_BANNER_AD_WIDTH = 728;
        public const int TABLET_BANNER_AD_HEIGHT = 90;
        public const string LOGGING_CHANNEL = "cyrodor_ads";
        /// <summary>
        /// Key name for the banner duration setting; the paired default below is 30 seconds.
        /// </summary>
        public const string BANNER_ADS_DURATION_IN_SEC = "banner_ads_duration_in_sec";
        public const int BANNER_ADS_DURATION_IN_SEC_DEFAULT = 30;
    }
}
