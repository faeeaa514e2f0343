/*
 * Keys of the ad tags that TagManager looks up and allows to be overridden.
 */
namespace SyviRen.UI.Core.Implementation.Ads
{
  public class TagNames
  {
    public const string BANNER_ADS_DURATION_IN_SEC = "banner_ads_duration_in_sec";
    public const string BANNER_TAG = "dfp_banner_tag";
    public const string VIDEO_TAG = "dfp_video_tag";
  }
}
