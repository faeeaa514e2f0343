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
                case KaraokeAssetAccess.Include:
                    return SongIconType.None;
                case KaraokeAssetAccess.Permitted:
                    return SongIconType.None;
                case KaraokeAssetAccess.Purchased:
                    return SongIconType.Purchased;
                case KaraokeAssetAccess.Premium:
                    // Subscribers and holders of the premium feature see no badge; everyone else
                    // gets the premium badge. The feature check runs only when isSubscribed is
                    // false.
                    return isSubscribed || FeatureService.Service.HasFeature(Feature.Premium) ? SongIconType.None : SongIconType.Premium;
                case KaraokeAssetAccess.Restricted:
                    // Restricted songs show the prohibited badge unless the same subscription or
                    // premium-feature check clears it.
                    return isSubscribed || FeatureService.Service.HasFeature(Feature.Premium) ? SongIconType.None : SongIconType.Prohibited;
                // Any other access value shows no badge rather than failing.
                default:
                    return SongIconType.None;
            }
        }
    }
}
