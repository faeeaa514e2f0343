/*
 * Defines a log with a fixed name and an empty JSON object as payload, both passed to DataLakeLog.
 */
using MobileAPI.Additions.Model;
using Newtonsoft.Json.Linq;

namespace Communication.AppServer.ServerLogs
{
    public class LogPrerollAdStarted : DataLakeLog
    {
        private const string LOG_NAME = "PrerollAdStarted";
        
        public LogPrerollAdStarted() : base(LOG_NAME, new JObject()) { }
    }
}
