/*
 * Keeps the screen awake by setting or clearing the keep-screen-on flag on the current activity's
 * window. The getter returns the last value set rather than reading the window, and the flag is
 * applied only to the window of the activity that is current when the property is set.
 */
using Android.App;
using Android.Views;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Core.API.Component;
using System;

namespace Cyrodor.UI.Android.API {
    public class ScreenSaver : IScreenSaver {
        private bool keepScreenOn;
        private readonly IActivityService activityService;

        public ScreenSaver(IActivityService activityService) {
            if (activityService == null) throw new ArgumentNullException(nameof(activityService));

            this.activityService = activityService;
        }

        public bool KeepScreenOn {
            get { return keepScreenOn; }
            set {
                keepScreenOn = value;
                Activity activity = activityService.Activity;

                if (keepScreenOn) {
                    activity.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
                } else {
                    activity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
                }
            }
        }
    }
}
