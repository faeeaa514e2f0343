/*
 * Sends email on Android by building a send intent with recipients, subject and optional body,
 * then opening the system chooser from the current activity. If no app can handle the intent, a
 * dialog with a single OK button is shown instead. Both dependencies are required when the sender
 * is constructed.
 */
using Android.Content;
using Cyrodor.UI.Android.API.Monitor;
using Cyrodor.UI.Core.API;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Email;
using Cyrodor.UI.Core.Resources;
using System;

namespace Cyrodor.UI.Android.API.Email
{
	public class EmailSenderAndroid : IEmailSender
	{
		private readonly IActivityMonitor activityMonitor;
		private readonly IDialogPresenter dialogPresenter;

		public EmailSenderAndroid(IActivityMonitor activityMonitor,
			IDialogPresenter dialogPresenter)
		{
			this.activityMonitor = activityMonitor ?? throw new ArgumentNullException(nameof(activityMonitor));
			this.dialogPresenter = dialogPresenter ?? throw new ArgumentNullException(nameof(dialogPresenter));
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void Send(EmailDataBuilder emailDataBuilder)
		{
			Intent intent = new Intent(Intent.ActionSend);
			// The message/rfc822 type limits the chooser to apps that handle email.
			intent.SetType("message/rfc822");
			intent.PutExtra(Intent.ExtraEmail, emailDataBuilder.Addresses.ToArray());
			intent.PutExtra(Intent.ExtraSubject, emailDataBuilder.Subject);

			// A null or empty body is left out of the intent.
			if (!string.IsNullOrEmpty(emailDataBuilder.Body))
			{
				intent.PutExtra(Intent.ExtraText, emailDataBuilder.Body);
			}

			try
			{
				// If there is no current activity, nothing is launched and no dialog appears.
				this.activityMonitor.CurrentActivity?.StartActivityForResult(Intent.CreateChooser(intent,
					CyrodorStrings.SendEmailActionTitle), (int)Constants.IntentRequestCode.SendEmail);
			}
			catch (ActivityNotFoundException)
			{
				this.dialogPresenter.Show(new SystemDialogBuilder().SetMessage(CyrodorStrings.SendEmailNoClientInstalled)
					.AddButton(new DialogButton(CyrodorStrings.OK, DialogButtonStyle.Normal, null))
					.Build());
			}
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
