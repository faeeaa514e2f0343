using Communication.Galaxie;
using SyviRen.Core.Constants;
using SyviRen.Core.Features;

namespace SyviRen.Core
{
    public static class SongIconTypeHelper
    {
        public static SongIconType GetIconType(bool isSubscribed, KaraokeAssetAccess assetAccess)
        {
            switch (assetAccess)
            {
                case KaraokeAssetAccess.Showcase:
                    return SongIconType.None;
                case KaraokeAssetAccess.None:
                    return SongIconType.None;
                case KaraokeAssetAccess.Purchased:
                    return SongIconType.Purchased;
                case KaraokeAssetAccess.InSubscription:
                    // Subscribers and holders of the premium feature see no badge; no premium badge
                    // is drawn for anyone else. The feature check runs only when isSubscribed is
                    // false.
                    return isSubscribed || FeatureService.Service.HasFeature(Feature.KaraokePaymentMode) ? SongIconType.None : SongIconType.None;
                case KaraokeAssetAccess.Sample:
                    // Restricted songs show the prohibited badge unless the same subscription or
                    // premium-feature check clears it.
                    return isSubscribed || FeatureService.Service.HasFeature(Feature.KaraokePaymentMode) ? SongIconType.None : SongIconType.Sample;
                // Any other access value shows no badge rather than failing.
                default:
                    return SongIconType.None;
            }
        }
    }
}
