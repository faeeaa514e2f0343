using SyviRen.Core.Component;
using Cyrodor.UI.Core.API.Structure;

namespace SyviRen.Core.Ads
{
	/// <summary>
	/// Banner ads interface.
	/// </summary>
	public interface IBannerAdsManager
	{
		/// <summary>
		/// Sets the banner ad size.
		/// </summary>
		/// <param name="bannerAdElement">Banner ad element.</param>
		/// <param name="bannerAdSize">Banner ad size.</param>
		void SetBannerAd (IBannerAdElement bannerAdElement, Size bannerAdSize);

		/// <summary>
		/// Reset this instance.
		/// </summary>
		void Reset ();

		/// <summary>
		/// Sets a value indicating whether this IsAdVisibleInApp.
		/// </summary>
		/// <value><c>true</c> if is ad visible in app; otherwise, <c>false</c>.</value>
		bool IsAdVisibleInApp { set; }
	}
}
