/*
 * Throttles repeated actions such as clicks by time.
 */
using System;
using Cyrodor.UI.Core.API.Utils.Time;

namespace Cyrodor.UI.Core.API.Utils
{
	public class IntervalClickValidator
	{
		public IntervalClickValidator(ISystemTimeProvider systemTimeProvider)
		{
			if(systemTimeProvider == null)
				throw new ArgumentNullException(nameof(systemTimeProvider));

			this.timeProvider = systemTimeProvider;
		}

		public TimeSpan Interval { get; set; }

		/// <summary>
		/// Returns true and restarts the timer only when at least Interval has passed since the
		/// last accepted call. Duration makes the gap absolute. The stamp starts at
		/// DateTime.MinValue, so the first call passes. For example, with Interval at 500 ms, a
		/// call 300 ms after an accepted one returns false and keeps the old stamp, while a call at
		/// 600 ms returns true.
		/// </summary>
		public bool HasDelayElapsed()
		{
			DateTime curTimeStamp = this.timeProvider.Now();
			TimeSpan diff = this.dateTime - curTimeStamp;
			if(this.Interval <= diff.Duration())
			{
				this.dateTime = curTimeStamp;
				return true;
			}

			return false;
		}

		private readonly ISystemTimeProvider timeProvider;
		private DateTime dateTime = DateTime.MinValue;
	}
}
