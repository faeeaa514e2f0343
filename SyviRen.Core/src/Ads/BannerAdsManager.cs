/*
 * Manages one banner ad element at a time, loading ads into it while the app shows a banner slot,
 * is in the foreground and has the banner feature, and reloading it on a timer. SetBannerAd stores
 * the element and its tag, size and refresh delay once the app config arrives. Changes to
 * IsAdVisibleInApp, the feature set or the background state all go through ChangeAdVisibility,
 * which first initializes the element after ad consent is resolved and afterwards queues StartAd
 * or hides the ad. A loaded ad is shown and the next load is scheduled after the configured
 * duration; a failed load hides it and retries. Reset detaches the element and cancels queued
 * loads so a new element can be set.
 */
using System;
using System.Collections.Generic;
using SyviRen.Core.Component;
using SyviRen.Core.Features;
using SyviRen.Core.Setup;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.Ads
{
	public class BannerAdsManager : IBannerAdsManager, IDisposable
	{
		private readonly IAdsConsentManager adsConsentManager;
		private readonly IAdsCustomParam adsCustomParam;
		private readonly IAppBackgroundManager appBackgroundManager;
		private readonly AppConfig appConfig;
		private readonly AppSettings appSettings;
		private readonly IFeatureService featureService;
		private readonly InstanceHolder instanceHolder;
		private readonly IUIThreadQueue uiThread;
		/// <summary>
		/// Null after Reset until SetBannerAd stores the next element.
		/// </summary>
		private IBannerAdElement bannerAd;
		private Size bannerSize;
		private string bannerTag;
		/// <summary>
		/// Set by Dispose so later SetBannerAd calls return at once.
		/// </summary>
		private bool disposed;
		private bool hasBannerAds;
		private bool isAdVisibleInApp;
		/// <summary>
		/// True once the current element was initialized after consent; cleared by Reset.
		/// </summary>
		private bool isInitialized;
		/// <summary>
		/// Milliseconds between successful loads, e.g. a configured 30 seconds gives 30000; 0 until
		/// SetBannerAd runs.
		/// </summary>
		private int bannerDelayInMillisec = 0;

		public BannerAdsManager(
			IUIThreadQueue uiThread, 
			AppConfig appConfig,
			IAdsCustomParam adsCustomParam,
			AppSettings appSettings,
			IFeatureService featureService,
			IAppBackgroundManager appBackgroundManager,
			IAdsConsentManager adsConsentManager)
		{
			instanceHolder = new InstanceHolder();

			this.uiThread = instanceHolder.Hold(uiThread);
			this.appConfig = instanceHolder.Hold(appConfig);
			this.adsCustomParam = instanceHolder.Hold(adsCustomParam);
			this.appSettings = instanceHolder.Hold(appSettings);
			this.featureService = instanceHolder.Hold(featureService);
			this.appBackgroundManager = instanceHolder.Hold(appBackgroundManager);
			this.adsConsentManager = instanceHolder.Hold(adsConsentManager);

			// Initial feature state; OnFeaturesChanged keeps it current.
			hasBannerAds = featureService.HasFeature(Communication.Galaxie.Feature.AdsBanner);

			this.featureService.FeaturesChanged += OnFeaturesChanged;
			this.appBackgroundManager.IsInBackgroundChanged += OnIsInBackgroundChanged;
		}

		public bool IsAdVisibleInApp
		{
			private get => isAdVisibleInApp;
			set
			{
				// Setting the same value again triggers nothing.
				if (isAdVisibleInApp != value)
				{
					isAdVisibleInApp = value;
					ChangeAdVisibility();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void Reset()
		{
			// Queued StartAd and HideAd calls are cancelled before the element is dropped.
			uiThread.Cancel(StartAd);
			uiThread.Cancel(HideAd);

			if (bannerAd != null)
			{
				// Unsubscribed so events from the old element no longer reach this manager.
				bannerAd.OnBannerAdEvent -= OnBannerAdEvent;
				bannerAd = null;
				// The next element (a new tab screen's) is initialized again before it loads an ad.
				isInitialized = false;
			}
		}

		/// <summary>
		/// Nothing is stored until the app config arrives, so until then the element is not usable
		/// by StartAd; a banner already visible in the app is initialized once it is stored.
		/// </summary>
		public async void SetBannerAd(IBannerAdElement bannerAdElement, Size bannerAdSize)
		{
			if (disposed || bannerAdElement.IsDisposed)
				return;

			var config = await appConfig.WaitForApplicationConfig();
			bannerTag = config.AdsConfig.TagBanner;
			bannerSize = bannerAdSize;
			bannerDelayInMillisec = config.AdsConfig.BannerAdsDurationInSec * 1000;
			bannerAd = bannerAdElement;
			if (IsAdVisibleInApp)
				ChangeAdVisibility();
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Set before Reset and unsubscribing so a SetBannerAd started afterwards is
				// rejected.
				disposed = true;
				Reset();

				featureService.FeaturesChanged -= OnFeaturesChanged;
				appBackgroundManager.IsInBackgroundChanged -= OnIsInBackgroundChanged;

				instanceHolder.Dispose();
			}
		}

		private bool CanStartAd
		{
			get => bannerAd != null &&
			       IsAdVisibleInApp &&
			       IsAppInForeground &&
			       hasBannerAds;
		}

		private bool IsAppInForeground
		{
			// False without an element as well, so it never holds on its own for a missing banner.
			get => bannerAd != null && !appBackgroundManager.IsInBackground;
		}

		private void ChangeAdVisibility()
		{
			// Before initialization any change only attempts Initialize; afterwards a pending load
			// is cancelled, a new one queued when all conditions hold, and otherwise the ad is
			// hidden when the slot is not visible or the feature is off; background alone leaves
			// it as it is.
			if (!isInitialized)
			{
				Initialize();
			}
			else
			{
				uiThread.Cancel(StartAd);

				if (CanStartAd)
				{
					uiThread.Call(StartAd);
				}
				else if (!IsAdVisibleInApp || !hasBannerAds)
				{
					HideAd();
				}
			}
		}

		private void HideAd()
		{
			uiThread.Call(() =>
			{
				// Null-conditional because Reset may clear the element before the queued call
				// runs.
				bannerAd?.HideAd();
			});
		}

		private void Initialize()
		{
			// Without the feature no consent request is made; a later feature change reaches
			// ChangeAdVisibility and retries this.
			if (isInitialized || !hasBannerAds)
				return;

			adsConsentManager.Initialize(() =>
			{
				// Guards against initializing the element twice if the consent callback fires more
				// than once. An element still waiting for the app config is initialized by SetBannerAd.
				if (!isInitialized && bannerAd != null)
				{
					bannerAd.Initialize((int)bannerSize.Width, (int)bannerSize.Height, bannerTag);
					bannerAd.OnBannerAdEvent += OnBannerAdEvent;
					isInitialized = true;

					ChangeAdVisibility();
				}
			});
		}

		private void OnBannerAdEvent(BannerAdEvent bannerAdEvent)
		{
			// Every event first cancels a pending load, so each event leaves at most one reload
			// scheduled.
			uiThread.Cancel(StartAd);

			switch (bannerAdEvent)
			{
				case BannerAdEvent.AdLoaded:
					ShowAd();
					StartAdDelayed();
					break;
				case BannerAdEvent.AdFailedToLoad:
					HideAd();

					// refresh after 5 seconds or 0.5 sec if settings say so
					uiThread.PostDelayed(StartAd, appSettings.BannerAdsFastRefresh ? 500 : 5000);
					break;
				case BannerAdEvent.AdOpened:
					
					break;
				default:
					// Any event outside the three handled ones throws.
					throw new ArgumentOutOfRangeException(nameof(bannerAdEvent), bannerAdEvent, null);
			}
		}

		private void OnFeaturesChanged()
		{
			var hasAds = featureService.HasFeature(Communication.Galaxie.Feature.AdsBanner);
			if (hasBannerAds != hasAds)
			{
				hasBannerAds = hasAds;
				ChangeAdVisibility();
			}
		}

		private void OnIsInBackgroundChanged(object sender, bool b)
		{
			ChangeAdVisibility();
		}

		private void ShowAd()
		{
			bannerAd?.ShowAd();
		}

		private void StartAd()
		{
			// Rechecked when it runs, because visibility, background or the feature may have
			// changed since it was scheduled.
			if (!CanStartAd)
				return;

			// Parameters are gathered fresh for each load.
			var parameters = new Dictionary<string, string>();
			adsCustomParam.AddLanguage(parameters);
			adsCustomParam.AddAdsTrackingId(parameters);
			adsCustomParam.AddIpAddress(parameters);

			bannerAd.LoadAd(parameters);
		}

		private void StartAdDelayed()
		{
			// Fast refresh overrides the configured duration with 500 ms.
			if (appSettings.BannerAdsFastRefresh)
			{
				uiThread.PostDelayed(StartAd, 500);
			}
			else
				uiThread.PostDelayed(StartAd, bannerDelayInMillisec);
		}
	}
}
