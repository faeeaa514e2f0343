/*
 * Manages a banner ad: it takes the ad element with its size, sets in-app visibility through a
 * write-only property, and resets.
 */
using SyviRen.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Structure;

namespace SyviRen.UI.Core.Implementation.Ads
{
    public interface IBannerAdsManager
    {
        bool IsAdVisibleInApp { set; }
        void Reset();
        void SetBannerAd(IBannerAdElement bannerAdElement, Size bannerAdSize);
    }
}
