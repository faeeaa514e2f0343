/*
 * Builds a plain-text send intent holding the address and shows it through a chooser started from
 * the activity held by the activity service, then reports the address to listeners.
 */
using System;
using Android.Content;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Core.API.Sharing;

namespace Cyrodor.UI.Android.API.Sharing
{
    /// <summary>
    /// Shares an address through the system share sheet of the current activity.
    /// </summary>
    public class ShareManager : IShareManager
    {
        private readonly IActivityService activityService;

        public ShareManager(IActivityService activityService)
        {
            this.activityService = activityService;
        }

        public event Action<string> OnShareDone;

        public void ShareUrl(string url)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.SetType("text/plain");
            intent.PutExtra(Intent.ExtraText, url);
            activityService.Activity.StartActivity(Intent.CreateChooser(intent, null));
            // Raised right after the chooser is started, without waiting for the user to pick a
            // target or cancel.
            OnShareDone?.Invoke(url);
        }
    }
}
