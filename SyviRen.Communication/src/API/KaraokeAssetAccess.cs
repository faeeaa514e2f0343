using System;
using System.Linq;

namespace SyviRen.Communication.API
{
    /// <summary>
    /// Karaoke Asset Access Enum list containing statuses of whether a user has
    /// access to Karaoke Assets and where the rights come from.
    /// Every element listed here MUST correspond to an element in KaraokeAssetAccessTypeIds in Phoenix.
    /// </summary>
    public enum KaraokeAssetAccess
    {
        /// <summary>
        /// NO Karaoke Asset Access status
        /// </summary>
        None = 0,

        /// <summary>
        /// User has access through their normal karaoke subscription
        /// </summary>
        InSubscription,

        /// <summary>
        /// User has purchased content
        /// </summary>
        Purchased,

        /// <summary>
        /// User has access through being a new customer or through a promotion
        /// </summary>
        Showcase,

        /// <summary>
        /// User can access this through a free sample plan
        /// </summary>
        Sample,
    }
}
