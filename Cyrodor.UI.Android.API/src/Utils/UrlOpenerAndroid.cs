using System;
using Android.Content;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Utils;
using Uri = Android.Net.Uri;

namespace Cyrodor.UI.Android.API.Utils
{
    /// <summary>
    /// Opens addresses and the store page in other apps through view intents from the current
    /// activity.
    /// </summary>
    public class UrlOpenerAndroid : IUrlOpener
    {
        private readonly IActivityService activityService;

        public UrlOpenerAndroid(IActivityService activityService)
        {
            this.activityService = activityService;
        }

        public void OpenUrl(string url)
        {
            OpenUrl(url, null);
        }

        public void OpenUrl(string url, Action onFailAction)
        {
            try
            {
                activityService.Activity.StartActivity(new Intent(Intent.ActionView, Uri.Parse(url)));
            }
            catch (ActivityNotFoundException e)
            {
                Logs.Error("UrlOpenerAndroid.OpenUrl: " + e.Message, "cyrodor_ui_android");
                onFailAction?.Invoke();
            }
        }

        public void OpenStore(string appIdentifier)
        {
            OpenUrl("market://details?id=" + appIdentifier, () => OpenUrl("https://play.google.com/store/apps/details?id=" + appIdentifier));
        }

        /// <summary>
        /// An "intent:" address is opened as an intent; any other address is left to the caller.
        /// </summary>
        public bool ParseIntent(string url)
        {
            if (url == null || !url.StartsWith("intent:", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            OpenUrl(url);
            return true;
        }
    }
}
