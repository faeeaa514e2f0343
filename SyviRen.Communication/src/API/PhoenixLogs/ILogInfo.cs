using SyviRen.Communication.API.Model;
using SyviRen.Communication.API.Parameters;
using System;
namespace SyviRen.Communication.API.PhoenixLogs
{
	/// <summary>
	/// One entry for the Phoenix logger. It pairs the app and device settings from IServerConfig
	/// with the current session and network state, so all three must be set before logging.
	/// </summary>
	public interface ILogInfo
    {
        /// <summary>
        /// The application context. Application/Device information.This info is of Type IServerConfig.
        /// </summary>
        /// <value>The application context.</value>
        IServerConfig AppContext { get; set; }

        /// <summary>
        /// The Session Info info.
        /// </summary>
        /// <value>The session info.</value>
        SessionInfo SessionInfo { get; set; }

        /// <summary>
        /// The network connection type, i.e. WiFi, 3G Cellular ...
        /// </summary>
        /// <value>The network status of the connection.</value>
        NetworkStatus NetworkStatus { get; set; }

        /// <summary>
        /// Shows the log.
        /// </summary>
        void ShowLog();
    }
}
