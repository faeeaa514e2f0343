/*
 * Log record holding a single error string; its ShowLog does nothing.
 */
namespace SyviRen.Communication.API.PhoenixLogs
{
	public class LogSearchAdsError : LogInfo
	{
		public string Error { get; set; }

		public override void ShowLog ()
		{
			// Dummy impl
		}
	}
}
