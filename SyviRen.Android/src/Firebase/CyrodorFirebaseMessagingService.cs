/*
 * Receives Firebase push messages and turns each one that has a notification body into a system
 * notification that opens MainActivity. On Android 8.0 (O) and later, OnCreate registers the
 * notification channel and OnMessageReceived posts on that same channel id, so the channel exists
 * before any notification is shown. The action and party mix values in the message data are copied
 * onto the launch intent as extras. New registration tokens are only written to the console.
 */
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Content;

using Firebase.Messaging;

using SyviRen.Core.Constants;

namespace SyviRen.Android.Firebase
{
	[Service]
	[IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
	public class CyrodorFirebaseMessagingService : FirebaseMessagingService
	{
		public override void OnCreate()
		{
			base.OnCreate();

			// Notification channels exist only from API level O, so earlier versions post without
			// one.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
			{
				var channel = new NotificationChannel(
						"firebase_notification_id",
						"firebase_notification_name",
						NotificationImportance.Default);

				var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);

				notificationManager.CreateNotificationChannel(channel);
			}
		}

		public override void OnMessageReceived(RemoteMessage remoteMessage)
		{
			// A message without a notification payload, or with an empty body, produces no
			// notification.
			var notificationBody = remoteMessage.GetNotification()?.Body;

			if (!string.IsNullOrEmpty(notificationBody))
			{
				var intent = new Intent(this, typeof(MainActivity));

				// ClearTop closes any activities above an existing MainActivity in the task
				// instead of stacking another copy on top of them.
				intent.AddFlags(ActivityFlags.ClearTop);

				AddDataToIntent(intent, remoteMessage.Data);

				// With a fixed request code, UpdateCurrent puts the newest extras into the pending
				// intent that is already stored, and OneShot lets it fire only once.
				var pendingIntent = PendingIntent.GetActivity(this, (int)IntentRequestCode.Notification, intent, PendingIntentFlags.OneShot | PendingIntentFlags.UpdateCurrent);

				var notificationTitle = remoteMessage.GetNotification().Title;

				Notification.Builder notificationBuilder;

				if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
				{
					notificationBuilder = new Notification.Builder(this, "firebase_notification_id")
						.SetSmallIcon(Resource.Drawable.karaoke_mix_logo)
						.SetContentTitle(notificationTitle)
						.SetContentText(notificationBody)
						.SetAutoCancel(true)
						.SetContentIntent(pendingIntent);
				}
				else
				{
					notificationBuilder = new Notification.Builder(this)
						.SetSmallIcon(Resource.Drawable.karaoke_mix_logo)
						.SetContentTitle(notificationTitle)
						.SetContentText(notificationBody)
						.SetAutoCancel(true)
						.SetContentIntent(pendingIntent);
				}

				var notificationManager = NotificationManager.FromContext(this);

				// The fixed id 0 makes each new notification replace the one shown before it.
				notificationManager.Notify(0, notificationBuilder.Build());
			}
		}

		public override void OnNewToken(string token)
		{
			base.OnNewToken(token);
			System.Console.WriteLine("CyrodorFirebaseInstanceIdService.OnTokenRefresh: firebaseToken: " + token);
		}

		static void AddDataToIntent(Intent intent, IDictionary<string, string> remoteMessageData)
		{
			// Keys missing from the data are skipped, so the activity gets only the extras that
			// the message actually carried.
			if (remoteMessageData.TryGetValue(NotificationCommand.ActionKey, out string action))
			{
				intent.PutExtra(NotificationCommand.ActionKey, action);
			}

			if (remoteMessageData.TryGetValue(NotificationCommand.PartyMixKey, out string partyMixId))
			{
				intent.PutExtra(NotificationCommand.PartyMixKey, partyMixId);
			}
		}
	}
}
