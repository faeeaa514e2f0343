/*
 * Callback run after an ad attempt, told whether an ad played.
 */
namespace SyviRen.UI.Core.API.Ads
{
    public delegate void AfterAd(bool adPlayed);
}
