/*
 * Decides whether to play a preroll video ad before running a caller's continuation, and plays it
 * either locally through the IMA manager or by sending a request to a connected Chromecast
 * receiver. The ad tag URLs are built on first use, with language, tracking id and IP address
 * custom parameters added. The continuation waits in afterAdDelegate until DoNextStep runs it,
 * called from the IMA callback, from Chromecast messages, or at once when the ad is skipped. The
 * time of the last completed or skipped local ad is persisted in user preferences and, with the
 * account's preroll period, gates the next preroll.
 */
namespace SyviRen.UI.Core.Implementation.Ads
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Threading.Tasks;
	using Communication.AppServer;
	using Communication.AppServer.ServerLogs;
	using MobileAPI.Additions.Model;
	using MobileAPI.Api;
	using MobileAPI.Model;
	using Cyrodor.Chromecast.Core.API.Context;
	using Cyrodor.UI.Core.API.Logging;
	using Cyrodor.UI.Core.API.Utils;
	using Cyrodor.UI.Core.API.Utils.Time;
	using SyviRen.Core.API;
	using SyviRen.Core.Model;
	using SyviRen.Core.Setup;
	using SyviRen.UI.Core.API;
	using SyviRen.UI.Core.API.Ads;
	
	[SuppressMessage("ReSharper", "EmptyGeneralCatchClause", Justification = "Recoverable state")]
	public class AdsManager : IAdsManager
	{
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
		private Action afterAdDelegate;
		/// <summary>
		/// Time of the last completed or skipped IMA ad, or of first launch when nothing was
		/// stored; reads and writes lock on userPreference.
		/// </summary>
		private DateTime lastPrerollTimeStamp;

		public AdsManager(IAccount account, AppConfig appConfig, ILogEvents logEvents, IImaManager imaManager, IAdsCustomParam adsCustomParam, 
			AppSettings appSettings, IAppServerFactory appServerFactory, IAppBackgroundManager appBackgroundManager, ISystemTimeProvider timeProvider, 
			IUserPreference userPreference, IChromecastContext chromecastContext)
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
			this.batchLogger = appServerFactory.GetApi<IBatchLogDataLakeApiWithQueue, BatchLogDataLakeApi>();

			// On first launch this stores the current time, so the preroll delay window starts
			// from install rather than allowing an immediate ad.
			this.RetrieveLastPrerollTimeStamp();

			imaManager.OnStateChanged += this.OnImaStateChanged;
			chromecastContext.MessageReceived += this.ChromecastContextOnMessageReceived;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public bool HandleBackPressed()
		{
			return this.imaManager.HandleBackPressed();
		}

		public void HandleBecameNoisy()
		{
			this.imaManager.HandleBecameNoisy();
		}

		public bool IsWithinPrerollAdsPeriod()
		{
			lock (this.userPreference)
			{
				// Example: with a 30 minute period and the last ad 10 minutes ago, 10 <= 30 is
				// true, so CanPlayAd skips the preroll unless the delay is disabled in settings.
				return this.timeProvider.Now() - this.lastPrerollTimeStamp <= this.account.AdsPrerollPeriod;
			}
		}

		/// <summary>
		/// Being async void, callers cannot await this; completion is signalled only through
		/// afterAd, and a second call before completion replaces the pending continuation.
		/// </summary>
		public async void TryPlayAdAndThen(Action afterAd)
		{
			this.afterAdDelegate = afterAd;

			// URLs are built once; when TagVideo is empty the result stays null, so building is
			// retried on every call.
			if (string.IsNullOrEmpty(this.adTagUrl))
			{
				AdsConfig config = this.appConfig.ApplicationConfig.AdsConfig;

				this.adTagUrl = this.CreateUrlWithCustomParams(config.TagVideo);
				this.adTagUrlChromecast = this.CreateUrlWithCustomParams(config.TagChromecastVideo);
			}

			if (this.CanPlayAd())
			{
				// The Chromecast path sends a requestAd message ending in ",0"; its outcome
				// arrives later through ChromecastContextOnMessageReceived, which calls
				// DoNextStep.
				if (this.chromecastContext.CastState == CastState.Connected)
				{
					this.chromecastContext.CommunicationNamespace = "urn:x-cast:com.google.ads.ima.cast";
					this.chromecastContext.SendMessage($"requestAd,{this.adTagUrlChromecast},{0}");
				}
				else
				{
					bool adNotPlayed = true;
					// While the app is in the background this polls every 25 ms and only hands the
					// ad to IMA once it is in the foreground; DoNextStep is passed as the IMA
					// completion callback.
					while (adNotPlayed)
					{
						if (!this.appBackgroundManager.IsInBackground)
						{
							this.imaManager.TryPlayAdAndThen(this.adTagUrl, DoNextStep);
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
				// When no ad may play, the continuation runs synchronously with played=false.
				DoNextStep(false);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.adsCustomParam?.Dispose();
				this.adsCustomParam = null;
				this.afterAdDelegate = null;
			}
		}

		private bool CanPlayAd()
		{
			// Checks run in order: preroll delay, then honeymoon period (the only case sent to the
			// batch logger), then a non-empty local tag URL, which is required even on the
			// Chromecast path.
			if (this.IsWithinPrerollAdsPeriod() && !this.appSettings.PrerollAdsDelayDisabled)
			{
				Logs.Info("Skipping display of PreRoll because of preroll ads delay.", "cyrodor_ads");
				return false;
			}

			if (this.account.IsWithinHoneymoon() && !this.appSettings.HoneymoonDisabled)
			{
				Logs.Info("Skipping display of PreRoll because user is still in his honeymoon period.", "cyrodor_ads");
				this.batchLogger.QueueLog(new LogPrerollAdSkipped(PrerollAdSkipReason.HoneymoonPeriod));
				return false;
			}

			return !string.IsNullOrEmpty(this.adTagUrl);
		}

		private void ChromecastContextOnMessageReceived(string message)
		{
			// Messages are matched by prefix: errors and content resume both finish the ad step,
			// while content pause only logs the ad start.
			if (message.StartsWith("Ads Manager Error") || message.StartsWith("Ad Error"))
			{
				this.batchLogger.QueueLog(new LogPrerollAdSkipped(PrerollAdSkipReason.Error));
				this.DoNextStep(false);
			}
			else if (message.StartsWith("onContentPauseRequested"))
			{
				this.batchLogger.QueueLog(new LogPrerollAdStarted());
			}
			else if (message.StartsWith("onContentResumeRequested"))
			{
				this.batchLogger.QueueLog(new LogPrerollAdCompleted(false));
				this.DoNextStep(true);
			}
		}

		private string CreateUrlWithCustomParams(string originalUrl)
		{
			// Returning null for a missing tag makes CanPlayAd return false, so no ad is
			// attempted.
			if (string.IsNullOrEmpty(originalUrl))
			{
				return null;
			}

			Dictionary<string, string> customParams = new Dictionary<string, string>();

			this.adsCustomParam.AddLanguage(customParams);
			this.adsCustomParam.AddAdsTrackingId(customParams);
			this.adsCustomParam.AddIpAddress(customParams);

			return this.adsCustomParam.CreateNewUrlWithCustomParametersAndRdid(originalUrl, customParams);
		}

		private void DoNextStep(bool adPlayed)
		{
			this.logEvents.MakeSimpleLogEvent("preroll_ads", new List<ILogEventItem>() { new LogEventStringItem("played", adPlayed.ToString()) });

			// The delegate is read and cleared before invoking, so a later duplicate event only
			// logs and does not run the continuation again.
			Action afterAd = this.afterAdDelegate;
			this.afterAdDelegate = null;
			afterAd?.Invoke();
		}

		private void OnImaStateChanged(ImaManagerState state)
		{
			// Only local IMA ads refresh the timestamp; ads played on Chromecast do not restart
			// the delay window.
			if (state == ImaManagerState.Completed || state == ImaManagerState.Skipped)
			{
				this.lastPrerollTimeStamp = this.timeProvider.Now();
				this.StoreLastPrerollTimeStamp();
			}
		}

		private void RetrieveLastPrerollTimeStamp()
		{
			lock (this.userPreference)
			{
				DateTime storedLastPrerollTimeStamp = this.userPreference.GetDate("lastPrerollTimeStamp", DateTime.MinValue);
				// DateTime.MinValue serves as the "never stored" marker from GetDate.
				if (storedLastPrerollTimeStamp != DateTime.MinValue)
				{
					this.lastPrerollTimeStamp = storedLastPrerollTimeStamp;
				}
				else
				{
					this.lastPrerollTimeStamp = this.timeProvider.Now();
					this.StoreLastPrerollTimeStamp();
				}
			}
		}

		private void StoreLastPrerollTimeStamp()
		{
			lock (this.userPreference)
			{
				IUserPreferenceEditor editor = this.userPreference.Edit();
				editor.SetDate("lastPrerollTimeStamp", this.lastPrerollTimeStamp);
				editor.ApplyChanges();
			}
		}
	}
}
