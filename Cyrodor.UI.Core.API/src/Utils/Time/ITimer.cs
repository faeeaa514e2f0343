using System;
using System.ComponentModel;

namespace Cyrodor.UI.Core.API.Utils.Time
{
    /// <summary>
    /// Countdown timer that raises PropertyChanged. It is disposable.
    /// </summary>
    public interface ITimer : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Gets the timer state.
        /// </summary>
        /// <value>The timer state.</value>
        TimerState TimerState { get; }

        /// <summary>
        /// Gets and sets the timer duration.
        /// </summary>
        /// <value>The timer duration.</value>
        TimeSpan TimerDuration { get; set; }

        /// <summary>
        /// Gets and sets the time remaining.
        /// </summary>
        /// <value>The time remaining.</value>
        TimeSpan TimeRemaining { get; set; }

        /// <summary>
        /// Pauses the timer.
        /// </summary>
        void PauseTimer();

        /// <summary>
        /// Resets the timer.
        /// </summary>
        void ResetTimer();

        /// <summary>
        /// Starts the timer.
        /// </summary>
        void StartTimer();
    }
}
