/*
 * Value type describing one logged event: its source, destination, selected option, event time and
 * think duration.
 */
using System;

namespace Communication.Galaxie.Request.Parameters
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
