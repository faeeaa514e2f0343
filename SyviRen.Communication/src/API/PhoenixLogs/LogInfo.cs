/*
 * Abstract base for log records: carries server config, session info and network status, names
 * itself by its runtime class name, and makes each subclass implement ShowLog.
 */
using System;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.API.Parameters;

namespace SyviRen.Communication.API.PhoenixLogs
{

	public abstract class LogInfo : ILogInfo
	{
		public string LogName => GetType ().Name;
		public IServerConfig AppContext { get; set; }
		public SessionInfo SessionInfo { get; set; }
		public NetworkStatus NetworkStatus { get; set; }



		public abstract void ShowLog();
	}
}
