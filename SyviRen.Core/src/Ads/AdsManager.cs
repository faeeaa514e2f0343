/*
 * Decides whether a preroll video ad should play before the caller continues, plays it through the
 * IMA manager on the device or asks a connected Chromecast receiver to play it, and then runs the
 * caller's continuation. TryPlayAdAndThen stores the continuation, builds the device and
 * Chromecast tag URLs on first use, and asks CanPlayAd whether an ad is allowed. Every path,
 * whether no ad, a device ad or a receiver message, ends in DoNextStep, which logs the result and
 * invokes the stored continuation. The time of the last completed or skipped device preroll is
 * kept in user preferences, read at construction and written on IMA state changes, with the
 * userPreference object serving as the lock.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Communication.AppServer;
using Communication.AppServer.ServerLogs;
using MobileAPI.Additions.Model;
using MobileAPI.Api;
using MobileAPI.Model;
using Cyrodor.Chromecast.Context;
using SyviRen.Core.Accounts;
using SyviRen.Core.Logging;
using SyviRen.Core.Setup;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;

namespace SyviRen.Core.Ads
{
	public class AdsManager : IAdsManager, IDisposable
	{
		/// <summary>
		/// Preference key shared by RetrieveLastPrerollTimeStamp and StoreLastPrerollTimeStamp.
		/// </summary>
		private const string LastPrerollTimeStampKey = "lastPrerollTimeStamp";

		private readonly IAccount account;
		private readonly AppConfig appConfig;
		private readonly IAppBackgroundManager appBackgroundManager;
		private readonly AppSettings appSettings;
		private readonly IChromecastContext chromecastContext;
		private readonly IBatchLogDataLakeApiWithQueue batchLogger;
		private readonly IImaManager imaManager;
		private readonly ILogEvents logEvents;
		private readonly ISystemTimeProvider timeProvider;
		private readonly IUserPreference userPreference;
		private IAdsCustomParam adsCustomParam;
		private string adTagUrl;
		private string adTagUrlChromecast;
		/// <summary>
		/// Continuation of the latest TryPlayAdAndThen call; a second call before DoNextStep
		/// replaces it.
		/// </summary>
		private Action afterAdDelegate;
		/// <summary>
		/// Start of the preroll suppression window; when nothing is stored yet, construction sets
		/// it to now, so the first window starts immediately.
		/// </summary>
		private DateTime lastPrerollTimeStamp;

		public AdsManager(
			IAccount account,
			AppConfig appConfig,
			ILogEvents logEvents,
			IImaManager imaManager,
			IAdsCustomParam adsCustomParam,
			AppSettings appSettings,
			Communication.AppServer.IAppServerFactory appServerFactory,
			IAppBackgroundManager appBackgroundManager,
			ISystemTimeProvider timeProvider,
			IUserPreference userPreference,
			IChromecastContext chromecastContext)
		{
			this.account = account ?? throw new ArgumentNullException(nameof(account));
			this.appConfig = appConfig ?? throw new ArgumentNullException(nameof(appConfig));
			this.logEvents = logEvents ?? throw new ArgumentNullException(nameof(logEvents));
			this.imaManager = imaManager ?? throw new ArgumentNullException(nameof(imaManager));
			this.adsCustomParam = adsCustomParam ?? throw new ArgumentNullException(nameof(adsCustomParam));
			this.appSettings = appSettings ?? throw new ArgumentNullException(nameof(appSettings));
			this.appBackgroundManager = appBackgroundManager ?? throw new ArgumentNullException(nameof(appBackgroundManager));
			this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
			this.userPreference = userPreference ?? throw new ArgumentNullException(nameof(userPreference));
			this.chromecastContext = chromecastContext ?? throw new ArgumentNullException(nameof(chromecastContext));

			batchLogger = appServerFactory.GetApi<IBatchLogDataLakeApiWithQueue, BatchLogDataLakeApi>();

			// Loaded before the event handlers are attached, so IsWithinPrerollAdsPeriod has a
			// value from the first call.
			RetrieveLastPrerollTimeStamp();

			imaManager.OnStateChanged += OnImaStateChanged;
			chromecastContext.MessageReceived += ChromecastContextOnMessageReceived;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public bool HandleBackPressed()
		{
			return imaManager.HandleBackPressed();
		}

		public void HandleBecameNoisy()
		{
			imaManager.HandleBecameNoisy();
		}

		public bool IsWithinPrerollAdsPeriod()
		{
			lock (userPreference)
			{
				// Example: last preroll at 10:00 with a 15 minute AdsPrerollPeriod; at 10:10 the
				// 10 minutes give true, at 10:20 false; exactly 15 minutes still counts as within.
				var timeSinceLastPreroll = timeProvider.Now() - lastPrerollTimeStamp;
				return timeSinceLastPreroll <= account.AdsPrerollPeriod;
			}
		}

		public async void TryPlayAdAndThen(Action afterAd)
		{
			afterAdDelegate = afterAd;

			// If the configured tag is empty, CreateUrlWithCustomParams returns null and the URLs
			// are built again on the next call.
			if (string.IsNullOrEmpty(adTagUrl))
			{
				var config = appConfig.ApplicationConfig.AdsConfig;
				adTagUrl = CreateUrlWithCustomParams(config.TagVideo);
				adTagUrlChromecast = CreateUrlWithCustomParams(config.TagChromecastVideo);
			}

			if (CanPlayAd())
			{
				if (chromecastContext.CastState == CastState.Connected)
				{
					// The namespace is set before sending so the request goes to the IMA cast
					// channel; the outcome comes back through ChromecastContextOnMessageReceived.
					chromecastContext.CommunicationNamespace = "urn:x-cast:com.google.ads.ima.cast";
					chromecastContext.SendMessage($"requestAd,{adTagUrlChromecast},{0}");
				}
				else
				{
					var adNotPlayed = true;
					// While the app is in the background this polls every 25 ms, and only in the
					// foreground hands the tag to the IMA manager with DoNextStep as its
					// completion callback.
					while (adNotPlayed)
					{
						if (!appBackgroundManager.IsInBackground)
						{
							imaManager.TryPlayAdAndThen(adTagUrl, DoNextStep);
							adNotPlayed = false;
						}
						else
						{
							await Task.Delay(25);
						}
					}
				}
			}
			else
			{
				// No ad is allowed, so the continuation runs at once with played false.
				DoNextStep(false);
			}
		}

		/// <summary>
		/// Disposes the custom parameter helper and drops any pending continuation, so a later
		/// DoNextStep invokes nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				adsCustomParam?.Dispose();
				adsCustomParam = null;
				afterAdDelegate = null;
			}
		}

		private bool CanPlayAd()
		{
			// Checks run in order: preroll delay unless disabled in settings, honeymoon unless
			// disabled, then presence of the device tag URL; only the honeymoon case queues a
			// skipped log.
			if (IsWithinPrerollAdsPeriod() && !appSettings.PrerollAdsDelayDisabled)
			{
				Logs.Info("Skipping display of PreRoll because of preroll ads delay.", "cyrodor_ads");
				return false;
			}

			if (account.IsWithinHoneymoon() && !appSettings.HoneymoonDisabled)
			{
				Logs.Info("Skipping display of PreRoll because user is still in his honeymoon period.", "cyrodor_ads");
				batchLogger.QueueLog(new LogPrerollAdSkipped(PrerollAdSkipReason.Honeymoon));
				return false;
			}

			return !string.IsNullOrEmpty(adTagUrl);
		}

		private void ChromecastContextOnMessageReceived(string message)
		{
			// Receiver messages are matched by prefix: errors count as a loading failure and
			// continue with played false, content pause marks the ad start, content resume marks
			// completion and continues with played true; any other message is ignored.
			if (message.StartsWith("Ads Manager Error") || message.StartsWith("Ad Error"))
			{
				batchLogger.QueueLog(new LogPrerollAdSkipped(PrerollAdSkipReason.LoadingFailed));
				DoNextStep(false);
			}
			else if (message.StartsWith("onContentPauseRequested"))
			{
				batchLogger.QueueLog(new LogPrerollAdStarted());
			}
			else if (message.StartsWith("onContentResumeRequested"))
			{
				batchLogger.QueueLog(new LogPrerollAdCompleted(false));
				DoNextStep(true);
			}
		}

		private string CreateUrlWithCustomParams(string originalUrl)
		{
			if (string.IsNullOrEmpty(originalUrl))
			{
				return null;
			}

			// A new dictionary per URL, filled by the helper and merged into the tag by
			// CreateNewUrlWithCustomParametersAndRdid.
			var parameters = new Dictionary<string, string>();
			adsCustomParam.AddLanguage(parameters);
			adsCustomParam.AddAdsTrackingId(parameters);
			adsCustomParam.AddIpAddress(parameters);

			return adsCustomParam.CreateNewUrlWithCustomParametersAndRdid(originalUrl, parameters);
		}

		private void DoNextStep(bool adPlayed)
		{
			// The played value is logged as bool.ToString gives it, "True" or "False".
			logEvents.MakeSimpleLogEvent("preroll_ads", new List<ILogEventItem>
			{
				new LogEventStringItem("played", adPlayed.ToString())
			});

			// The field is cleared before the call, so a continuation that starts another
			// TryPlayAdAndThen keeps its new one, and a repeated DoNextStep invokes nothing.
			var currentCallback = afterAdDelegate;
			afterAdDelegate = null;
			currentCallback?.Invoke();
		}

		private void OnImaStateChanged(ImaManagerState state)
		{
			// Only completion or skip restarts the suppression window; other IMA states leave it
			// unchanged.
			if (state == ImaManagerState.Completed || state == ImaManagerState.Skipped)
			{
				lastPrerollTimeStamp = timeProvider.Now();
				StoreLastPrerollTimeStamp();
			}
		}

		private void RetrieveLastPrerollTimeStamp()
		{
			lock (userPreference)
			{
				// DateTime.MinValue is the default that marks the key as absent.
				var dateTimeString = userPreference.GetDate(LastPrerollTimeStampKey, DateTime.MinValue);
				if (dateTimeString != DateTime.MinValue)
				{
					lastPrerollTimeStamp = dateTimeString;
				}
				else
				{
					lastPrerollTimeStamp = timeProvider.Now();
					StoreLastPrerollTimeStamp();
				}
			}
		}

		private void StoreLastPrerollTimeStamp()
		{
			lock (userPreference)
			{
				// Edit, set and apply run under the same lock used for reading.
				var edit = userPreference.Edit();
				edit.SetDate(LastPrerollTimeStampKey, lastPrerollTimeStamp);
				edit.ApplyChanges();
			}
		}
	}
}
