/*
 * Turns the activity monitor's property-change notifications into a typed background event. It
 * subscribes in the constructor, and the background flag itself is always read live from the
 * monitor.
 */
using System;
using System.ComponentModel;
using Cyrodor.UI.Android.API.Monitor;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Android.API.Utils
{
    /// <summary>
    /// Whether the application is in the background, as the activity monitor sees it.
    /// </summary>
    public class AppBackgroundManager : IAppBackgroundManager
    {
        private readonly IActivityMonitor activityMonitor;

        public AppBackgroundManager(IActivityMonitor activityMonitor)
        {
            this.activityMonitor = activityMonitor;
            activityMonitor.PropertyChanged += OnMonitorPropertyChanged;
        }

        public event EventHandler<bool> IsInBackgroundChanged;

        public bool IsInBackground => activityMonitor.ApplicationInBackground;

        private void OnMonitorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other monitor property are ignored; the event carries the value read
            // at the moment it fires.
            if (e.PropertyName == nameof(IActivityMonitor.ApplicationInBackground))
            {
                IsInBackgroundChanged?.Invoke(this, IsInBackground);
            }
        }
    }
}
