/*
 * Sends the user to this app's store listing. It asks the package manager whether any activity
 * handles the store scheme, falls back to the web listing when none does, and starts the chosen
 * intent from the application context. If no handler is found at launch time, the error is logged
 * and swallowed.
 */
using System.Globalization;
using Android.App;
using Android.Content;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Rating;
using Uri = Android.Net.Uri;

namespace Cyrodor.UI.Android.API.Rating
{
    /// <summary>
    /// Opens the store page of the app for a review: the store app when one answers, else the web
    /// page.
    /// </summary>
    public class AppRatingImplementerAndroid : IAppRatingImplementer
    {
        public bool IsEnabled { get; } = true;

        public void LaunchAppReview()
        {
            var appIntent = GetIntent("market://details?id={0}");
            // The query passes no flags; a null or empty result means no installed app answers the
            // store scheme.
            var appIntents = Application.Context.PackageManager.QueryIntentActivities(appIntent, 0);
            if (appIntents == null || appIntents.Count == 0)
            {
                Logs.Warning("AppRatingImplementerAndroid.LaunchAppReview: Market intent cannot be launched, reverting to web intent.", "cyrodor_ui_android");
                appIntent = GetIntent("http://play.google.com/store/apps/details?id={0}");
            }
            try
            {
                // The activity is started from the application context, not an activity, which is
                // why GetIntent adds the new-task flag.
                Application.Context.StartActivity(appIntent);
            }
            catch (ActivityNotFoundException)
            {
                Logs.Error("AppRatingImplementerAndroid.LaunchAppReview: Could not find an activity to launch app review process.", "cyrodor_ui_android");
            }
        }

        /// <summary>
        /// Fills the {0} in baseUrl with the package name using the invariant culture, so the
        /// address never varies with the device locale.
        /// </summary>
        private static Intent GetIntent(string baseUrl)
        {
            var uri = Uri.Parse(string.Format(CultureInfo.InvariantCulture, baseUrl, Application.Context.PackageName));
            var intent = new Intent(Intent.ActionView, uri);
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.NoHistory | ActivityFlags.MultipleTask | ActivityFlags.NewDocument);
            return intent;
        }
    }
}
