/*
 * Abstract base for every log entry. LogName is fixed at construction, by default to the runtime
 * type name, such as "LogHomeError"; PhoenixLogger.Log fills the remaining three properties.
 */
using Communication.Galaxie.Request.Parameters;
using MobileAPI.Model;

namespace Communication.ErrorLogger.ErrorLogs
{
    public abstract class LogInfo : ILogInfo
    {
        public abstract void ShowLog();

        protected LogInfo()
        {
            LogName = GetType().Name;
        }

        protected LogInfo(string name)
        {
            LogName = name;
        }

        public string LogName { get; }

        public IServerConfig AppContext { get; set;  }

        public NetworkStatus NetworkStatus { get; set; }

        public SessionInfo SessionInfo { get; set; }
    }
}
