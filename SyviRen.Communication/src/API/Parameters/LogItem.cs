/*
 * Value-type log record holding event name, selected option, source, destination, event time and
 * think duration; a copy does not change the original.
 */
using System;

namespace SyviRen.Communication.API.Parameters
{
	public struct LogItem
	{
		public string Destination { get; set; }
		public string Event { get; set; }
		public string EventSelectedOption { get; set; }
		public DateTime EventTime { get; set; }
		public string Source { get; set; }
		public TimeSpan ThinkDuration { get; set; }
	}
}
