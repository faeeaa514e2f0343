/*
 * InvalidActivity is not used; InitActivity starts App Center with the Analytics and Crashes
 * services and turns crash reporting on, while InitializeCrashManager only limits App Center
 * logging to errors.
 */
using Android.App;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace SyviRen.Android.CrashLog
{
    public static class AppCenterData
    {
        private static string Id => "<APP_CENTER_SECRET>";

        public static void InitActivity(Activity activity)
        {
            AppCenter.Start(Id, typeof (Analytics), typeof (Crashes));
            Crashes.SetEnabledAsync(true);
        }

        public static void InitializeCrashManager(Application app)
        {
            AppCenter.LogLevel = LogLevel.Error;
        }
    }
}
