using SyviRen.Communication.API.Model;
using SyviRen.Communication.API.PhoenixLogs;

namespace SyviRen.Communication.API.Service
{
    /// <summary>
    /// The Phoenix logger provides a logging service that transmits log information to Phoenix.
    /// Initially, its primary purpose is to log video playbcak which is required for betting and which was previously logged
    /// by Omniture SDK in the native apps
    /// </summary>
    public interface IPhoenixLogger
    {
        /// <summary>
        /// Sets the Session Info
        /// </summary>
        /// <param name="sessionInfo">Session info.</param>
        void SetSessionInfo(SessionInfo sessionInfo);

        /// <summary>
        /// Log the specified ILogInfo .
        /// </summary>
        /// <param name="logInfo">Log info.</param>
        void Log(ILogInfo logInfo);
    }
}
