/*
 * Tracks which activity is in front and whether the application is in the background, raising
 * PropertyChanged for each real change. A non-null activity is handed to the activity service and
 * clears the background flag. Clearing the activity only stores null; the background flag turns
 * true only when CheckForBackgroundApplication is called after that.
 */
using System.ComponentModel;
using Android.App;
using Cyrodor.UI.Android.API.Service;

namespace Cyrodor.UI.Android.API.Monitor
{
    /// <summary>
    /// Follows the current activity: setting one also makes it the activity service's activity and
    /// brings the application to the foreground; with none left, the application is in the
    /// background once CheckForBackgroundApplication runs.
    /// </summary>
    public class ActivityMonitor : IActivityMonitor
    {
        private readonly IActivityService activityService;
        private Activity currentActivity;
        private bool applicationInBackground;

        public ActivityMonitor(IActivityService activityService)
        {
            this.activityService = activityService;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool ApplicationInBackground
        {
            get => applicationInBackground;
            private set
            {
                if (applicationInBackground == value)
                {
                    return;
                }
                applicationInBackground = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ApplicationInBackground)));
            }
        }

        public Activity CurrentActivity
        {
            get => currentActivity;
            set
            {
                // Setting the same activity again gives no service update and no event.
                if (currentActivity == value)
                {
                    return;
                }
                currentActivity = value;
                if (value != null)
                {
                    // The service keeps the last non-null activity; setting null leaves it
                    // unchanged.
                    activityService.Activity = value;
                    // When the flag was true, its change is raised before the CurrentActivity
                    // change below.
                    ApplicationInBackground = false;
                }
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentActivity)));
            }
        }

        public void CheckForBackgroundApplication()
        {
            ApplicationInBackground = currentActivity == null;
        }
    }
}
