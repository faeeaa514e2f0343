/*
 * Keeps the requested orientation of the current activity in line with the supported orientation.
 * The value is reapplied both when it is set and whenever the activity service reports a new
 * activity. Until an activity exists, setting the value only stores it.
 */
using Android.Content.PM;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.Component;

namespace Cyrodor.UI.Android.API.Utils
{
    /// <summary>
    /// The orientations the screen may take, set as the requested orientation of the current
    /// activity and of each activity set later.
    /// </summary>
    public class OrientationManager : IOrientationManager
    {
        private readonly IActivityService activityService;
        private DeviceOrientation supportedOrientation;

        public OrientationManager(IActivityService activityService)
        {
            this.activityService = activityService;
            // This lets an activity set later pick up the stored orientation.
            activityService.OnActivitySetEvent += (sender, activity) => Apply();
        }

        public DeviceOrientation SupportedOrientation
        {
            get => supportedOrientation;
            set
            {
                supportedOrientation = value;
                Apply();
            }
        }

        private void Apply()
        {
            var activity = activityService.Activity;
            if (activity == null)
            {
                return;
            }
            switch (supportedOrientation)
            {
                case DeviceOrientation.Landscape:
                    activity.RequestedOrientation = ScreenOrientation.SensorLandscape;
                    break;
                case DeviceOrientation.Portrait:
                    activity.RequestedOrientation = ScreenOrientation.SensorPortrait;
                    break;
                default:
                    activity.RequestedOrientation = ScreenOrientation.FullSensor;
                    break;
            }
        }
    }
}
