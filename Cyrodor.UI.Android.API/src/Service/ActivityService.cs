using System;
using Android.App;

namespace Cyrodor.UI.Android.API.Service
{
    /// <summary>
    /// Holds the activity on screen and tells when a new one is set.
    /// </summary>
    public class ActivityService : IActivityService
    {
        private Activity activity;

        public event EventHandler<Activity> OnActivitySetEvent;

        public Activity Activity
        {
            get => activity;
            set
            {
                activity = value;
                OnActivitySetEvent?.Invoke(this, value);
            }
        }
    }
}
