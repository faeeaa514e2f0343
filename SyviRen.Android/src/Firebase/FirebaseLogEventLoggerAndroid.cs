/*
 * Sends analytics events and user properties to Firebase Analytics on Android. Log copies the
 * parameter dictionary into a Bundle and logs the event. When a screen name is given, it also
 * posts a screen change to the UI thread, because that call needs the current activity from the
 * activity monitor. Exceptions in the posted work are written to the log instead of being thrown.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.App;

using Firebase.Analytics;

using SyviRen.Core.Implementation;

using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Logging;

using Cyrodor.UI.Android.API.Monitor;


namespace SyviRen.Android.Firebase
{
	public class FirebaseLogEventLoggerAndroid : BaseFirebaseLogEventLogger
	{
		readonly IActivityMonitor activityMonitor;
		readonly IUIThreadQueue uiThread;

		public FirebaseLogEventLoggerAndroid(IUIThreadQueue uiThread, IActivityMonitor activityMonitor)
		{
			this.uiThread = uiThread ?? throw new ArgumentNullException(nameof(uiThread));
			this.activityMonitor = activityMonitor ?? throw new ArgumentNullException(nameof(activityMonitor));
		}

		public override void SetUserProperties(string propertyName, string value)
		{
			FirebaseAnalytics.GetInstance(global::Android.App.Application.Context).SetUserProperty(propertyName, value);
		}

		protected override void Log(string eventName, string screenName, IDictionary<string, object> parameters)
		{
			var bundle = new Bundle();

			if (parameters != null)
			{
				foreach (var parameter in parameters)
				{
					Add(bundle, parameter.Key, parameter.Value);
				}
			}

			var firebaseAnalytics = FirebaseAnalytics.GetInstance(global::Android.App.Application.Context);

			// The null-conditional call skips logging when GetInstance returns no instance.
			firebaseAnalytics?.LogEvent(eventName, bundle);

			if (!string.IsNullOrWhiteSpace(screenName))
			{
				// The posted action reads the current activity when it runs, which may be later
				// than the moment the event was logged.
				uiThread.Post(() =>
				{
					try
					{
						var activity = activityMonitor.CurrentActivity;

						firebaseAnalytics?.SetCurrentScreen(activity, screenName, null);
					}
					catch (Exception ex)
					{
						Logs.Error(
							"Exception occurred in " + nameof(FirebaseLogEventLoggerAndroid) + " ( SetCurrentScreen ): " + ex.Message +
							". Preventing exception from causing interference with normal application functions.", "sk_core");
					}
				});
			}
		}

		static void Add(Bundle bundle, string key, object value)
		{
			// A null value is treated as a string, so the key is stored with a null string value.
			var type = value?.GetType() ?? typeof(string);
			// Only exact type matches are stored. A value of any other type, for example a decimal
			// or a short, is dropped and no entry is added.
			if (type == typeof(string))
			{
				bundle.PutString(key, (string)value);
			}
			else if (type == typeof(long))
			{
				bundle.PutLong(key, (long)value);
			}
			else if (type == typeof(bool))
			{
				bundle.PutBoolean(key, (bool)value);
			}
			else if (type == typeof(double))
			{
				bundle.PutDouble(key, (double)value);
			}
			else if (type == typeof(int))
			{
				bundle.PutInt(key, (int)value);
			}
			else if (type == typeof(float))
			{
				bundle.PutFloat(key, (float)value);
			}
		}
	}
}
