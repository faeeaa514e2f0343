/*
 * HTTP failure log record holding the message, error type, query, request URI and a string status
 * code; its ShowLog does nothing.
 */
using System;
namespace SyviRen.Communication.API.PhoenixLogs
{
	public class LogHttpCommunicatorError : LogInfo
	{
		public string ErrorMessage { get; set; }
		public string ErrorType { get; set; }
		public string Query { get; set; }
		public Uri RequestPath { get; set; }
		public string StatusCode { get; set; }

		public override void ShowLog ()
		{
			// Dummy impl
		}
	}
}
