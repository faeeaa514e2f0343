/*
 * Measures how long the app has been in the foreground. The start stamp is moved forward whenever
 * time is added, so no span is counted twice. When the app goes to the background, the elapsed
 * time is added. When it returns, the stamp restarts at now, so the background interval is
 * skipped. For example: start at t=0, Update at t=5 gives 5 s, going to the background at t=8
 * gives 8 s, returning at t=60 resets the stamp, and Update at t=62 gives 10 s.
 */
using System;
using Cyrodor.UI.Core.API.Utils.Time;

namespace Cyrodor.UI.Core.API.Utils
{
	public class DisplayTimeKeeper : IDisplayTimeKeeper
	{
		public TimeSpan DisplayTime{ get; private set; } = TimeSpan.Zero;

		public DisplayTimeKeeper(ISystemTimeProvider timeProvider, IAppBackgroundManager appBackgroundManager)
		{
			if(timeProvider == null)
				throw new ArgumentNullException(nameof(timeProvider));

			if(appBackgroundManager == null)
				throw new ArgumentNullException(nameof(appBackgroundManager));

			this.timeProvider = timeProvider;
			this.appBackgroundManager = appBackgroundManager;

			this.startTimestamp = timeProvider.Now();
			this.appBackgroundManager.IsInBackgroundChanged += this.AdjustUptimeToBackgroundState;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void Reset()
		{
			// Only the total is cleared, not the stamp, so the next Update still adds the time
			// since the last stamp.
			this.DisplayTime = TimeSpan.Zero;
		}

		public void Update()
		{
			var now = this.timeProvider.Now();
			this.DisplayTime += now - this.startTimestamp;
			this.startTimestamp = now;
		}

		protected virtual void Dispose(bool disposing)
		{
			if(disposing && this.appBackgroundManager != null)
			{
				// Unsubscribing keeps the manager from calling back into a disposed keeper.
				this.appBackgroundManager.IsInBackgroundChanged -= this.AdjustUptimeToBackgroundState;
			}
		}

		private void AdjustUptimeToBackgroundState(object sender, bool appInBackground)
		{
			if(appInBackground)
				this.Update();
			else
				this.startTimestamp = this.timeProvider.Now();
		}

		private readonly IAppBackgroundManager appBackgroundManager;
		private readonly ISystemTimeProvider timeProvider;

		private DateTime startTimestamp;
	}
}
