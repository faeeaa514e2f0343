/*
 * Carries out command requests that need Android: composing support and privacy emails, opening
 * URLs in another app, and ending the process. Each request builds an intent and starts it from
 * the activity that the activity monitor reports as current. If no app can handle the intent, a
 * non-dismissible dialog with one OK button is shown instead. The dialog presenter, the UI thread
 * and the URL handling come from the base CommandManager.
 */
using System;
using System.Globalization;
using Android.Content;
using Communication.Galaxie.Request.Parameters;
using Android.Net;
using SyviRen.Core;
using SyviRen.Core.Navigation;
using SyviRen.Core.Resources;
using Cyrodor.UI.Android.API.Monitor;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Core.API.Network;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Android
{
    public class CommandManagerAndroid : CommandManager
    {
        private readonly IActivityMonitor activityMonitor;

        public CommandManagerAndroid(
            IControllerCreationDelegate createControllerDelegate,
            IDialogPresenter dialogPresenter,
            IServerConfig serverConfig,
            IUIThreadQueue uiThread,
            IActivityMonitor activityMonitor,
            IUrlOpener urlOpener,
            IAppIdentifier appIdentifier) 
            : base(createControllerDelegate, dialogPresenter, serverConfig, urlOpener, uiThread, appIdentifier)
        {
            // The monitor is read on every command, so the activity used is the one current at
            // call time, not at construction.
            this.activityMonitor = activityMonitor ?? throw new ArgumentNullException(nameof(activityMonitor));
        }

        public override void EmailPrivacyPolicy()
        {
            Intent email = new Intent(Intent.ActionSend);
            // The "message/rfc822" type keeps the chooser to apps that take email.
            email.SetType("message/rfc822");
            email.PutExtra(Intent.ExtraEmail, new string[] { Strings.ContactUsPrivacyEmail });
            email.PutExtra(Intent.ExtraSubject, Strings.ContactUsPrivacyEmailSubject);

            try
            {
                // With no current activity, the null-conditional skips the launch, so neither the
                // email nor the fallback dialog appears.
                this.activityMonitor.CurrentActivity?.StartActivity(Intent.CreateChooser(email, Strings.ContactSupportEmailActionText));
            }
            catch (ActivityNotFoundException)
            {
                // Reached when no installed app can handle the send intent; the user is told that
                // no email client is installed.
                StyledDialogBuilder builder = new StyledDialogBuilder();
                builder.SetIsDismissible(false);
                builder.SetMessage(Strings.ContactSupportNoEmailClientInstalled);
                builder.AddButton(new DialogButton(Strings.OKLabel));
                this.DialogPresenter.Show(builder.Build());
            }
        }

        public override void EmailSupport()
        {
            // The subject template takes "Android" as its first argument; the body is the base
            // class's SupportInfo.
            this.EmailSupport(Strings.ContactSupportEmailAddress, string.Format(CultureInfo.InvariantCulture, Strings.ContactSupportEmailSubject, "Android"), this.SupportInfo, null);
        }

        public override void EmailSupport(string address, string subject, string body, Action emailSentCallback)
        {
            var email = new Intent(Intent.ActionSend);
            email.SetType("message/rfc822");
            email.PutExtra(Intent.ExtraEmail, new string[] { address });
            email.PutExtra(Intent.ExtraSubject, subject);

            // A null or empty body adds no text extra, so the email opens blank.
            if (!string.IsNullOrEmpty(body))
            {
                email.PutExtra(Intent.ExtraText, body);
            }

            try
            {
                // Unlike EmailPrivacyPolicy, this starts for a result under the SendEmailRequest
                // code, so the outcome comes back through the current activity's OnActivityResult.
                this.activityMonitor.CurrentActivity?.StartActivityForResult(Intent.CreateChooser(email, Strings.ContactSupportEmailActionText), (int)IntentRequestCode.SendEmailRequest);
            }
            catch (ActivityNotFoundException)
            {
                StyledDialogBuilder builder = new StyledDialogBuilder();
                builder.SetIsDismissible(false);
                builder.SetMessage(Strings.ContactSupportNoEmailClientInstalled);
                builder.AddButton(new DialogButton(Strings.OKLabel));
                this.DialogPresenter.Show(builder.Build());
            }
        }

        public override void GoToCommunicationPreferencesPage(string url)
        {
            // A null URL is ignored with no dialog.
            if (url == null)
            {
                return;
            }

            Intent goToIntent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(url));
            try
            {
                this.activityMonitor.CurrentActivity?.StartActivity(goToIntent);
            }
            catch (ActivityNotFoundException)
            {
                // The intent was never handed to an activity, so it is released here.
                goToIntent.Dispose();
                StyledDialogBuilder builder = new StyledDialogBuilder();
                builder.SetIsDismissible(false);
                builder.SetMessage(Strings.CommunicationPreferencesError);
                builder.AddButton(new DialogButton(Strings.OKLabel));
                this.DialogPresenter.Show(builder.Build());
            }
        }

        public override void GoToUrl(string url)
        {
            if (url == null)
            {
                return;
            }
            
            // The base class's AdjustUrl rewrites the URL before it is parsed, which
            // GoToCommunicationPreferencesPage does not do.
            url = AdjustUrl(url);

            Intent goToIntent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(url));
            try
            {
                this.activityMonitor.CurrentActivity?.StartActivity(goToIntent);
            }
            catch (ActivityNotFoundException)
            {
                goToIntent.Dispose();
                StyledDialogBuilder builder = new StyledDialogBuilder();
                builder.SetIsDismissible(false);
                builder.SetMessage(Strings.Error);
                builder.AddButton(new DialogButton(Strings.OKLabel));
                this.DialogPresenter.Show(builder.Build());
            }
        }

        public override void RestartApp()
        {
            // The kill is posted to the UI thread, so it runs after work already queued there; it
            // ends this app's own process by its PID.
            this.UIThread.Post(() =>
            {
                global::Android.OS.Process.KillProcess(global::Android.OS.Process.MyPid());
                return;
            });
        }
    }
}
