/*
 * Hosts a Google Ad Manager banner inside the native view group of the bound element. Initialize
 * creates the ad view hidden, sizes it and adds it to that group. LoadAd sends a request with
 * optional custom targeting, and ShowAd and HideAd toggle visibility, with hiding also pausing the
 * view. Load outcomes reach subscribers through OnBannerAdEvent via a nested AdListener. Element
 * must be set before Initialize and Dispose, and Initialize must run before LoadAd.
 */
using System;
using System.Collections.Generic;
using Android.Gms.Ads;
using Android.Gms.Ads.AdManager;
using Android.OS;
using Android.Util;
using Android.Views;
using SyviRen.Core.Component;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Android.Ads;

public class BannerAdAndroid : IBannerAdPropertyImp, IBannerAdProperty, IPropertyImplementor, IDisposable
{
    /// <summary>
    /// Forwards only the load failure, load success and open callbacks as BannerAdEvent values;
    /// every other listener callback keeps the base behavior.
    /// </summary>
    private sealed class BannerAdListener : AdListener
    {
        private readonly BannerAdAndroid bannerAdAndroid;

        public BannerAdListener(BannerAdAndroid bannerAdAndroid)
        {
            this.bannerAdAndroid = bannerAdAndroid;
        }

        public override void OnAdFailedToLoad(LoadAdError? error)
        {
            bannerAdAndroid.OnBannerAdEvent?.Invoke(BannerAdEvent.AdFailedToLoad);
        }

        public override void OnAdLoaded()
        {
            bannerAdAndroid.OnBannerAdEvent?.Invoke(BannerAdEvent.AdLoaded);
        }

        public override void OnAdOpened()
        {
            bannerAdAndroid.OnBannerAdEvent?.Invoke(BannerAdEvent.AdOpened);
        }
    }

    private readonly AndroidApplicationContext context;

    /// <summary>
    /// The context passes through its Hold call, and the holder is disposed at the end of Dispose.
    /// </summary>
    private readonly InstanceHolder instanceHolder;

    private AdManagerAdView? adView;

    /// <summary>
    /// Casts the element's native object; it throws if Element is unset and yields null only when
    /// the native element itself is null.
    /// </summary>
    private ViewGroup? NativeView => (ViewGroup?)Element!.NativeElement;

    public bool IsDisposed { get; private set; }

    public INativeProperty? Element { get; set; }

    public event Action<BannerAdEvent>? OnBannerAdEvent;

    public BannerAdAndroid(AndroidApplicationContext context)
    {
        instanceHolder = new InstanceHolder();
        this.context = instanceHolder.Hold(context);
    }

    public void Dispose()
    {
        if (adView != null)
        {
            NativeView?.RemoveView(adView);
            // IsDisposed becomes true only when an ad view existed, so disposing before Initialize
            // leaves it false.
            IsDisposed = true;
            adView.Dispose();
            adView = null;
        }
        instanceHolder.Dispose();
    }

    public void HideAd()
    {
        if (adView != null)
        {
            // Paused and set to Gone, so the view is taken out of layout rather than only hidden.
            adView!.Pause();
            adView!.Visibility = ViewStates.Gone;
        }
    }

    public void Initialize(int width, int height, string adUnit)
    {
        BannerAdAndroid bannerAdAndroid = this;
        AdManagerAdView adView = new AdManagerAdView(context)
        {
            AdUnitId = adUnit
        };
        adView.AdListener = new BannerAdListener(this);
        // Starts hidden, so nothing is visible until ShowAd is called.
        adView.Visibility = ViewStates.Gone;
        bannerAdAndroid.adView = adView;
        // With manual impressions off, the SDK records the impression by itself.
        adView.SetManualImpressionsEnabled(false);
        // Only the one size passed in is allowed for this slot.
        adView.SetAdSizes(new AdSize(width, height));
        NativeView!.AddView(adView);
    }

    public void LoadAd(IDictionary<string, string>? customParams)
    {
        using AdManagerAdRequest.Builder builder = new AdManagerAdRequest.Builder();
        // Each pair becomes a custom targeting key-value on the request; a null dictionary sends
        // an untargeted request.
        if (customParams != null)
        {
            foreach (var pair in customParams)
            {
                builder.AddCustomTargeting(pair.Key, pair.Value);
            }
        }
        AdRequest request = builder.Build();
        // Throws if Initialize has not yet created the view.
        adView!.LoadAd(request);
    }

    public void ShowAd()
    {
        if (adView != null)
        {
            adView!.Visibility = ViewStates.Visible;
        }
    }
}
