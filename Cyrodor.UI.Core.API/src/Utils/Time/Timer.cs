/*
 * Counts a duration down by polling: StartTimer notes the current time and posts UpdateTimer to
 * the worker queue, and each update subtracts the real time elapsed since the previous one and
 * reposts itself until nothing remains, then resets. Pausing cancels the queued update. The
 * property setters raise change notifications only when a value actually changes, and timerLock,
 * which is reentrant, serialises start, pause, reset and update.
 */
namespace Cyrodor.UI.Core.API.Utils.Time
{
    using System;
    using Threading;

    internal class Timer : NotifyProperty, ITimer
    {
        /// <summary>
        /// Milliseconds between polls; this sets how often notifications arrive, not how accurate
        /// the count is, since each update measures the real elapsed time.
        /// </summary>
        internal const int REFRESH_TIMER_MS = 250;

        private readonly ISystemTimeProvider timeProvider;

        private readonly IWorkerThreadQueue workerThreadQueue;

        private DateTime lastUpdateTime;

        private TimeSpan remainingTime;

        private TimeSpan timerDuration;

        private TimerState timerState;

        private readonly object timerLock = new object();

        public Timer(ISystemTimeProvider timeProvider, IWorkerThreadQueue workerThreadQueue)
        {
            this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
            this.workerThreadQueue = workerThreadQueue ?? throw new ArgumentNullException(nameof(workerThreadQueue));
        }

        public TimeSpan TimerDuration
        {
            get
            {
                return timerDuration;
            }

            set
            {
                timerDuration = value;
                TimeRemaining = timerDuration;
                // Assigning a duration refills the remaining time and leaves the timer Set when
                // the duration is zero and Paused otherwise.
                this.TimerState = (0 == value.TotalSeconds) ? TimerState.Set : TimerState.Paused;
            }
        }

        public TimeSpan TimeRemaining
        {
            get
            {
                return remainingTime;
            }

            set
            {
                if (value == remainingTime)
                {
                    return;
                }

                remainingTime = value;
                NotifyPropertyChanged(nameof(this.TimeRemaining));
            }
        }

        public TimerState TimerState
        {
            get
            {
                return timerState;
            }

            private set
            {
                if (value == timerState)
                {
                    return;
                }

                timerState = value;
                NotifyPropertyChanged(nameof(this.TimerState));
            }
        }

        public void PauseTimer()
        {
            lock (timerLock)
            {
                this.TimerState = TimerState.Paused;
                // Asks the queue to cancel the pending UpdateTimer post.
                workerThreadQueue.Cancel(UpdateTimer);
            }
        }

        public void ResetTimer()
        {
            lock (timerLock)
            {
                PauseTimer();
                this.TimerState = TimerState.Set;
                TimeRemaining = TimerDuration;
            }
        }

        public void StartTimer()
        {
            lock (timerLock)
            {
                this.TimerState = TimerState.Started;
                lastUpdateTime = timeProvider.Now();
                workerThreadQueue.PostDelayed(UpdateTimer, REFRESH_TIMER_MS);
            }
        }

        internal void UpdateTimer()
        {
            lock (timerLock)
            {
                // A tick that fires after a pause or reset does nothing, because only the Started
                // state counts down.
                if (this.TimerState == TimerState.Started)
                {
                    var now = timeProvider.Now();
                    // Using measured time keeps the count right when a post runs late; with 1
                    // second left and a tick 260 ms after the last one, 740 ms remain.
                    TimeRemaining -= (now - lastUpdateTime);
                    lastUpdateTime = now;

                    if (0 < TimeRemaining.TotalMilliseconds)
                    {
                        workerThreadQueue.PostDelayed(UpdateTimer, REFRESH_TIMER_MS);
                    }
                    else
                    {
                        // Elapsed is announced first, then ResetTimer moves through Paused to Set
                        // and restores the full duration, so observers see the three state changes
                        // in that order.
                        this.TimerState = TimerState.Elapsed;
                        ResetTimer();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PauseTimer();
            }

            base.Dispose(disposing);
        }
    }
}
