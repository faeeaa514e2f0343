using MobileAPI.Additions.Model;
using Newtonsoft.Json.Linq;

namespace Communication.AppServer.ServerLogs
{
    /// <summary>
    /// Data lake event sent when a preroll ad is not shown, with the reason by name.
    /// </summary>
    public class LogPrerollAdSkipped : DataLakeLog
    {
        private const string LOG_NAME = "PrerollAdSkipped";

        public LogPrerollAdSkipped(PrerollAdSkipReason reason) : base(LOG_NAME, new JObject { ["reason"] = reason.ToString() }) { }
    }
}
