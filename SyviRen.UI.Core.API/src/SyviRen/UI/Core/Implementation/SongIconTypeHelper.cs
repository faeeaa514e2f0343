using Communication.Galaxie;
using SyviRen.Core.API;

namespace SyviRen.UI.Core.Implementation
{
    /// <summary>
    /// Helpers to handle the Song icon type.
    /// </summary>
    public static class SongIconTypeHelper
    {
        /// <summary>
        /// Get the icon type of the song depending on user profile settings.
        /// </summary>
        /// <param name="isSubscribed">true if the customer has a subscription. False otherwise.</param>
        /// <param name="assetAccess">The current song's asset access.</param>
        /// <returns>A value corresponding to the appropriate song icon.</returns>
        public static SongIconType GetIconType(bool isSubscribed, KaraokeAssetAccess assetAccess)
        {
            // FREE and NONE show no icon. STEAL and SUBSCRIPTION show Premium when the user is
            // subscribed or the MULTITRACK feature is enabled; otherwise STEAL shows a lock and
            // SUBSCRIPTION shows the subscription icon. Any unknown value shows no icon.
            switch (assetAccess)
            {
                case KaraokeAssetAccess.NONE:
                    return SongIconType.None;
                case KaraokeAssetAccess.FREE:
                    return SongIconType.None;
                case KaraokeAssetAccess.PURCHASED:
                    return SongIconType.Purchased;
                case KaraokeAssetAccess.STEAL:
                    return isSubscribed || Karaoke.Core.API.FeatureService.Service.HasFeature(Communication.Galaxie.Feature.MULTITRACK) ? SongIconType.Premium : SongIconType.Lock;
                case KaraokeAssetAccess.SUBSCRIPTION:
                    return isSubscribed || Karaoke.Core.API.FeatureService.Service.HasFeature(Communication.Galaxie.Feature.MULTITRACK) ? SongIconType.Premium : SongIconType.Subscription;
                default:
                    return SongIconType.None;
            }
        }
    }
}
