/*
 * Builds a data lake log of AppsFlyer retargeting attribution: the constructor puts each argument
 * under its AppsFlyerConstants key and hands that JObject, with LOG_NAME, to DataLakeLog.
 */
using MobileAPI.Additions.Model;
using Newtonsoft.Json.Linq;

namespace Communication.AppServer.ServerLogs
{
    /// <summary>
    /// Data lake event carrying the AppsFlyer retargeting attribution, under the AppsFlyer key
    /// names, with the whole payload as JSON in campaign_data.
    /// </summary>
    public class LogAppsFlyerRetargeting : DataLakeLog
    {
        /// <summary>
        /// Name under which DataLakeLog records this event.
        /// </summary>
        private const string LOG_NAME = "AppsFlyerRetargeting";

        /// <summary>
        /// Every argument is a string, isRetargeting included, so each is stored as given;
        /// CAMPAIGN_TYPE is always the APPS_FLYER constant, not an argument.
        /// </summary>
        public LogAppsFlyerRetargeting(string cyrodorId, string deepLink, string webDeepLink, string campaign, string mediaSource,
            string isRetargeting, string adSet, string adSetId, string campaignData) : base(LOG_NAME, new JObject
        {
            [AppsFlyerConstants.CAMPAIGN_TYPE] = AppsFlyerConstants.APPS_FLYER,
            [AppsFlyerConstants.CYRODOR_ID] = cyrodorId,
            [AppsFlyerConstants.DEEP_LINK] = deepLink,
            [AppsFlyerConstants.WEB_DEEP_LINK] = webDeepLink,
            [AppsFlyerConstants.CAMPAIGN] = campaign,
            [AppsFlyerConstants.MEDIA_SOURCE] = mediaSource,
            [AppsFlyerConstants.IS_RETARGETING] = isRetargeting,
            [AppsFlyerConstants.AD_SET] = adSet,
            [AppsFlyerConstants.AD_SET_ID] = adSetId,
            [AppsFlyerConstants.CAMPAIGN_DATA] = campaignData
        }) { }
    }
}
