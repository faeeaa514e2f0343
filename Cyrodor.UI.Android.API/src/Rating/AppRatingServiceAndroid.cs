/*
 * Opens the running app's store listing so the user can rate it. It prefers a market: link and
 * falls back to the web store page when no installed activity can handle that link.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.PopupDialog;
using Cyrodor.UI.Core.API.Rating;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;
using System;
using System.Globalization;
using Uri = Android.Net.Uri;

namespace Cyrodor.UI.Android.API.Rating
{
    public class AppRatingServiceAndroid : AppRatingService
    {
        protected override bool IsEnabled { get; } = true;

        public AppRatingServiceAndroid(ISystemTimeProvider systemTimeProvider, IUIThreadQueue uiThreadQueue, IUserPreference userPreference, IDialogPresenter dialogPresenter) : base(systemTimeProvider, uiThreadQueue, userPreference, dialogPresenter)
        {
        }

        protected override void LaunchAppReview()
        {
            var appIntent = GetAppIntent();
            // The package manager is queried so that the market intent is used only when some
            // activity can handle it. The web intent is not queried; a failure to start it is
            // caught and logged below.
            var appIntents = Application.Context.PackageManager.QueryIntentActivities(appIntent, 0);
            if (appIntents == null || appIntents.Count == 0)
            {
                Logs.Warning("AppRatingServiceAndroid.LaunchAppReview: Market intent cannot be launched, reverting to web intent.", "cyrodor_ui_android");
                appIntent = GetWebIntent();
            }

            try
            {
                // Started from the application context, which is why NewTask is set on both
                // intents.
                Application.Context.StartActivity(appIntent);
            }
            catch (ActivityNotFoundException)
            {
                Logs.Error("AppRatingServiceAndroid.LaunchAppReview: Could not find an activity to launch app review process.", "cyrodor_ui_android");
            }
        }

        private Intent GetAppIntent()
        {
            return GetCoreItent("market://details?id={0}");
        }

        private Intent GetCoreItent(string baseUrl)
        {
            var packageName = Application.Context.PackageName;
            var uri = Uri.Parse(string.Format(CultureInfo.InvariantCulture, baseUrl, packageName));
            var intent = new Intent(Intent.ActionView, uri);

            // NewTask is required to start an activity from a non-activity context. NoHistory
            // keeps the store page out of the back stack, and MultipleTask with NewDocument opens
            // it in a task of its own.
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.NoHistory | ActivityFlags.MultipleTask | ActivityFlags.NewDocument);

            return intent;
        }

        private Intent GetWebIntent()
        {
            return GetCoreItent("http://play.google.com/store/apps/details?id={0}");
        }
    }
}
