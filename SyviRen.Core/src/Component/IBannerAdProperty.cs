using System;
using System.Collections.Generic;

namespace SyviRen.Core.Component
{
	/// <summary>
	/// Indicates an event for the IBannerAdProperty
	/// </summary>
	public enum BannerAdEvent
	{
		/// <summary>
		/// Banner load outcomes reported through OnBannerAdEvent.
		/// </summary>
		AdLoaded,
		AdFailedToLoad,
		AdOpened
	}

	/// <summary>
	/// Banner ad property.
	/// </summary>
	public interface IBannerAdProperty
	{
		/// <summary>
		/// Gets a value indicating whether the IBannerAdProperty is disposed.
		/// </summary>
		/// <value><c>true</c> if is disposed; otherwise, <c>false</c>.</value>
		bool IsDisposed { get; }

		/// <summary>
		/// Event that notify when a BannerAdEvent occurs (BannerAdEvent.AdLoaded, BannerAdEvent.AdFailedToLoad, BannerAdEvent.AdOpened).
		/// </summary>
		event Action<BannerAdEvent> OnBannerAdEvent;

		/// <summary>
		/// Hides the AdMobBanner.
		/// </summary>
		void HideAd ();

		/// <summary>
		/// Shows the AdMobBanner.
		/// </summary>
		void ShowAd ();

		/// <summary>
		/// Initializes the specified width, height, and adUnit.
		/// </summary>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		/// <param name="adUnit">Ad unit.</param>
		void Initialize (int width, int height, string adUnit);

		/// <summary>
		/// Loads the ad.
		/// </summary>
		/// <param name="customParams">Custom parameters.</param>
		void LoadAd (IDictionary<string, string> customParams);
	}
}
