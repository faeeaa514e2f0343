/*
 * Builds the AppsFlyer attribution event for the data lake: the constructor packs its arguments
 * into a JObject keyed by AppsFlyerConstants names and hands it, with the fixed event name, to
 * DataLakeLog. The campaign type entry is always the AppsFlyer constant rather than a parameter.
 * Every other value, including flags and times, is passed through as the caller's string without
 * parsing.
 */
using MobileAPI.Additions.Model;
using Newtonsoft.Json.Linq;

namespace Communication.AppServer.ServerLogs
{
    /// <summary>
    /// Data lake event carrying the AppsFlyer install attribution, under the AppsFlyer key names,
    /// with the whole payload as JSON in campaign_data.
    /// </summary>
    public class LogAppsFlyerAttribution : DataLakeLog
    {
        private const string LOG_NAME = "AppsFlyerAttribution";

        /// <summary>
        /// campaignData is stored as a string value, so any JSON it holds ends up escaped inside
        /// the event rather than nested as an object. All sixteen parameters are strings, so a
        /// swapped argument still compiles; pass them in exactly this order.
        /// </summary>
        public LogAppsFlyerAttribution(string cyrodorId, string deepLink, string status, string campaign, string clickTime, string installTime,
            string isFirstLaunch, string isRetargeting, string mediaSource, string isFacebook, string adId, string campaignId, string adSet,
            string adSetId, string keywords, string campaignData) : base(LOG_NAME, new JObject
        {
            [AppsFlyerConstants.CAMPAIGN_TYPE] = AppsFlyerConstants.APPS_FLYER,
            [AppsFlyerConstants.CYRODOR_ID] = cyrodorId,
            [AppsFlyerConstants.DEEP_LINK] = deepLink,
            [AppsFlyerConstants.STATUS] = status,
            [AppsFlyerConstants.CAMPAIGN] = campaign,
            [AppsFlyerConstants.CLICK_TIME] = clickTime,
            [AppsFlyerConstants.INSTALL_TIME] = installTime,
            [AppsFlyerConstants.IS_FIRST_LAUNCH] = isFirstLaunch,
            [AppsFlyerConstants.IS_RETARGETING] = isRetargeting,
            [AppsFlyerConstants.MEDIA_SOURCE] = mediaSource,
            [AppsFlyerConstants.IS_FACEBOOK] = isFacebook,
            [AppsFlyerConstants.AD_ID] = adId,
            [AppsFlyerConstants.CAMPAIGN_ID] = campaignId,
            [AppsFlyerConstants.AD_SET] = adSet,
            [AppsFlyerConstants.AD_SET_ID] = adSetId,
            [AppsFlyerConstants.KEYWORDS] = keywords,
            [AppsFlyerConstants.CAMPAIGN_DATA] = campaignData
        }) { }
    }
}
