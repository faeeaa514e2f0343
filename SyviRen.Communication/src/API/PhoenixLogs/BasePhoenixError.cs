/*
 * Log record carrying an error string and a stack trace; its ShowLog does nothing.
 */
namespace SyviRen.Communication.API.PhoenixLogs
{
	public class BasePhoenixError : LogInfo
	{
		public string Error { get; set; }
		public string StackTrace { get; set; }

		public override void ShowLog ()
		{
			// Dummy impl
		}
	}
}
