/*
 * Controls a banner ad view: Initialize sets size and ad unit, LoadAd requests with custom
 * parameters, and BannerAdEvent reports load outcomes.
 */
using System;
using System.Collections.Generic;

namespace SyviRen.UI.Core.API.Component
{
	public enum BannerAdEvent
	{
		AdLoaded,
		AdFailedToLoad,
		AdOpened
	}
		
	public interface IBannerAdProperty
	{
		bool IsDisposed { get; }
        event Action<BannerAdEvent> OnBannerAdEvent;
        void HideAd();
		void ShowAd();
		void Initialize(int width, int height, string adUnit);
		void LoadAd(IDictionary<string, string> customParams);
	}
}
