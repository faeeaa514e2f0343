using System.ComponentModel;
using Android.App;

namespace Cyrodor.UI.Android.API.Monitor
{
    /// <summary>
    /// Monitors Android activities like background/foreground changes and provides information
    /// </summary>
    public interface IActivityMonitor : INotifyPropertyChanged
    {
        /// <summary>
        /// Application is in background
        /// </summary>
        bool ApplicationInBackground { get; }

        /// <summary>
        /// Current foreground activity
        /// </summary>
        Activity CurrentActivity { get; set; }

        /// <summary>
        /// Tests whether the application remains in background
        /// </summary>
        void CheckForBackgroundApplication();
    }
}
