/*
 * Drives a banner ad element on the UI thread, loading ads only while an element is attached,
 * marked visible in the app, the app is in the foreground and the BannerAds feature is on.
 * Visibility flag, feature and background changes all go through ChangeAdVisibility, which cancels
 * any queued StartAd and then either queues one or hides the ad. Once an ad loads it is shown and
 * the next load is scheduled after the configured banner duration (500 ms in fast refresh); a
 * failed load hides the ad and retries after 500 or 5000 ms. Reset detaches the element and
 * cancels queued work; Dispose also unsubscribes and releases the held dependencies.
 */
namespace SyviRen.UI.Core.Implementation.Ads
{
	using System;
	using System.Collections.Generic;
	using Communication.Galaxie;
	using MobileAPI.Model;
	using Cyrodor.UI.Core.API.Service;
	using Cyrodor.UI.Core.API.Structure;
	using Cyrodor.UI.Core.API.Threading;
	using Cyrodor.UI.Core.API.Utils;
	using SyviRen.Core.API;
	using SyviRen.Core.Setup;
	using SyviRen.UI.Core.API;
	using SyviRen.UI.Core.API.Ads;
	using SyviRen.UI.Core.API.Component;

	public class BannerAdsManager : IBannerAdsManager
	{
		private readonly InstanceHolder       instanceHolder;
		private readonly IAdsCustomParam      adsCustomParam;
		private readonly IAppBackgroundManager appBackgroundManager;
		private readonly AppSettings          appSettings;
		private readonly IFeatureService      featureService;
		private readonly IUIThreadQueue       uiThread;
		private readonly AppConfig appConfig;
		/// <summary>
		/// Zero until SetBannerAd reads the config; 30 seconds in config gives 30000 here.
		/// </summary>
		private int bannerDelayInMillisec = 0;
		private IBannerAdElement bannerAd;
		private bool disposed;
		private bool hasBannerAds;
		private bool isAdVisibleInApp;

		public BannerAdsManager(IUIThreadQueue uiThread, AppConfig appConfig, IAdsCustomParam adsCustomParam, AppSettings appSettings,
			IFeatureService featureService, IAppBackgroundManager appBackgroundManager)
		{
			// Dependencies are registered here so Dispose can release them together.
			this.instanceHolder = new InstanceHolder();

			this.uiThread = this.instanceHolder.Hold(uiThread);
			this.appConfig = this.instanceHolder.Hold(appConfig);
			this.adsCustomParam = this.instanceHolder.Hold(adsCustomParam);
			this.appSettings = this.instanceHolder.Hold(appSettings);
			this.featureService = this.instanceHolder.Hold(featureService);
			this.appBackgroundManager = this.instanceHolder.Hold(appBackgroundManager);
			this.hasBannerAds = featureService.HasFeature(Feature.BannerAds);
			this.featureService.FeaturesChanged += this.OnFeaturesChanged;
			this.appBackgroundManager.IsInBackgroundChanged += this.OnIsInBackgroundChanged;
		}

		public bool IsAdVisibleInApp
		{
			private get => this.isAdVisibleInApp;
			// Re-evaluates visibility only on an actual change, so repeated equal assignments
			// queue nothing.
			set
			{
				if (this.isAdVisibleInApp != value)
				{
					this.isAdVisibleInApp = value;
					this.ChangeAdVisibility();
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void Reset()
		{
			this.uiThread.Cancel(this.StartAd);
			this.uiThread.Cancel(this.HideAd);
			if (this.bannerAd != null)
			{
				this.bannerAd.OnBannerAdEvent -= this.OnBannerAdEvent;
				this.bannerAd = null;
			}
		}

		public async void SetBannerAd(IBannerAdElement bannerAdElement, Size bannerAdSize)
		{
			// Config is awaited first; if the manager or element was disposed meanwhile, the
			// element is never initialized or subscribed.
			ApplicationConfig config = await appConfig.WaitForApplicationConfig();
			string tag = config.AdsConfig.TagBanner;
			if (disposed || bannerAdElement.IsDisposed)
				return;

			bannerDelayInMillisec = config.AdsConfig.BannerAdsDurationInSec * 1000;

			this.bannerAd = bannerAdElement;
			this.bannerAd.Initialize((int) bannerAdSize.Width, (int) bannerAdSize.Height, tag);

			this.bannerAd.OnBannerAdEvent += this.OnBannerAdEvent;
			this.ChangeAdVisibility();
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.disposed = true;
				this.Reset();
				this.featureService.FeaturesChanged -= this.OnFeaturesChanged;
				this.appBackgroundManager.IsInBackgroundChanged -= this.OnIsInBackgroundChanged;
				this.instanceHolder.Dispose();
			}
		}

		/// <summary>
		/// IsAppInForeground also requires an element, so both properties are false before
		/// SetBannerAd.
		/// </summary>
		private bool CanStartAd => this.bannerAd != null && this.IsAdVisibleInApp && this.IsAppInForeground && this.hasBannerAds;
		private bool IsAppInForeground => this.bannerAd != null && !this.appBackgroundManager.IsInBackground;

		private void ChangeAdVisibility()
		{
			// Cancelling first keeps at most one StartAd queued; the ad is hidden only when
			// visibility or the feature forbids it, while background or a missing element leaves
			// it as is.
			this.uiThread.Cancel(this.StartAd);
			if (this.CanStartAd)
			{
				this.uiThread.Call(this.StartAd);
			}
			else if (! this.IsAdVisibleInApp || ! this.hasBannerAds)
			{
				this.HideAd();
			}
		}

		private void HideAd()
		{
			// The null check runs inside the posted action because Reset may clear bannerAd before
			// the UI thread executes it.
			this.uiThread.Call(() => { this.bannerAd?.HideAd(); });
		}

		private void OnBannerAdEvent(BannerAdEvent bannerAdEvent)
		{
			// Any ad event drops a queued StartAd so only the reload scheduled below remains.
			this.uiThread.Cancel(this.StartAd);
			switch (bannerAdEvent)
			{
				case BannerAdEvent.AdLoaded:
					this.ShowAd();
					this.StartAdDelayed();
					break;
				case BannerAdEvent.AdFailedToLoad:
					this.HideAd();
					this.uiThread.PostDelayed(this.StartAd, this.appSettings.BannerAdsFastRefresh ? 500 : 5000);
					break;
				case BannerAdEvent.AdOpened:
					break;
				default:
					// Event values outside the three handled ones throw.
					throw new ArgumentOutOfRangeException(nameof(bannerAdEvent), bannerAdEvent, null);
			}
		}

		private void OnFeaturesChanged()
		{
			bool canShowAds = this.featureService.HasFeature(Feature.BannerAds);
			if (this.hasBannerAds != canShowAds)
			{
				this.hasBannerAds = canShowAds;
				this.ChangeAdVisibility();
			}
		}

		private void OnIsInBackgroundChanged(object sender, bool b)
		{
			// The new background state is not read; ChangeAdVisibility re-evaluates everything
			// from current state.
			this.ChangeAdVisibility();
		}

		private void ShowAd()
		{
			this.bannerAd?.ShowAd();
		}

		private void StartAd()
		{
			// Conditions are rechecked because they may have changed between posting and running
			// this delayed call.
			if (this.CanStartAd)
			{
				Dictionary<string, string> customParams = new Dictionary<string, string>();

				this.adsCustomParam.AddLanguage(customParams);
				this.adsCustomParam.AddAdsTrackingId(customParams);
				this.adsCustomParam.AddIpAddress(customParams);

				this.bannerAd.LoadAd(customParams);
			}
		}

		private void StartAdDelayed()
		{
			if (this.appSettings.BannerAdsFastRefresh)
			{
				this.uiThread.PostDelayed(this.StartAd, 500);
			}
			else 
				this.uiThread.PostDelayed(this.StartAd, this.bannerDelayInMillisec);
		}
	}
}
