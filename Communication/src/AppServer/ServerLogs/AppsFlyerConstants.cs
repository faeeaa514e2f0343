/*
 * Groups string constants, mostly lowercase snake_case keys and several with an af_ prefix, in one
 * class. Being const, each value is copied into calling assemblies at compile time, so changing
 * one requires rebuilding those callers.
 */
namespace Communication.AppServer.ServerLogs
{
    public class AppsFlyerConstants
    {

        public const string AD_ID = "ad_id";

        public const string AD_SET = "af_adset";

        public const string AD_SET_ID = "af_adset_id";

        public const string APPSFLYER_CAMPAIGN_ID = "af_c_id";

        /// <summary>
        /// The one value here that is a capitalized name rather than a snake_case key.
        /// </summary>
        public const string APPS_FLYER = "AppsFlyer";

        public const string CAMPAIGN = "campaign";

        public const string CAMPAIGN_DATA = "campaign_data";

        public const string CAMPAIGN_ID = "campaign_id";

        public const string CAMPAIGN_TYPE = "campaign_type";

        public const string CLICK_TIME = "click_time";

        public const string DEEP_LINK = "af_dp";

        public const string INSTALL_TIME = "install_time";

        public const string IS_FACEBOOK = "is_fb";

        public const string IS_FIRST_LAUNCH = "is_first_launch";

        public const string IS_RETARGETING = "is_retargeting";

        public const string KEYWORDS = "af_keywords";

        public const string MEDIA_SOURCE = "media_source";

        public const string STATUS = "af_status";

        public const string CYRODOR_ID = "utm_cyrodor_id";

        public const string WEB_DEEP_LINK = "af_web_dp";
    }
}
