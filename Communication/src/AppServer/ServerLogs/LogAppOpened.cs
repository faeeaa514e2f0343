using MobileAPI.Additions.Model;
using Newtonsoft.Json.Linq;

namespace Communication.AppServer.ServerLogs
{
    /// <summary>
    /// Data lake event sent each time the app comes to the front, with the deep link that opened
    /// it, if any.
    /// </summary>
    public class LogAppOpened : DataLakeLog
    {
        private const string LOG_NAME = "AppOpened";

        public LogAppOpened(bool isFirstLaunch, bool fromBackground, string deepLink) : base(LOG_NAME, new JObject
        {
            ["is_first_launch"] = isFirstLaunch,
            ["from_background"] = fromBackground,
            ["deep_link"] = deepLink
        }) { }
    }
}
