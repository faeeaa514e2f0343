using MobileAPI.Additions.Model;
using Newtonsoft.Json.Linq;

namespace Communication.AppServer.ServerLogs
{
    /// <summary>
    /// Data lake event sent when a preroll ad ends, telling whether the user skipped it.
    /// </summary>
    public class LogPrerollAdCompleted : DataLakeLog
    {
        private const string LOG_NAME = "PrerollAdCompleted";

        public LogPrerollAdCompleted(bool userSkippedAd) : base(LOG_NAME, new JObject { ["user_skipped_ad"] = userSkippedAd }) { }
    }
}
