namespace SyviRen.Communication.API
{
    /// <summary>
    /// Listing of features
    /// </summary>
    public enum Feature
    {
        /// <summary>
        /// No Feature
        /// </summary>
        None,

        /// <summary>
        /// Karaoke album cover
        /// </summary>
        KaraokeShowAlbumCover,

        /// <summary>
        /// Show or Hide "Minimal in the style of" karaoke option.
        /// </summary>
        KaraokeShowMinimalInTheStyleOf,

        /// <summary>
        /// Karaoke payment mode (SVOD Vs TVOD).
        /// </summary>
        KaraokePaymentMode,

        /// <summary>
        /// Karaoke "Try for Free" mode
        /// </summary>
        FreeMode,

        /// <summary>
        /// Karaoke "Try for Free" mode availability
        /// </summary>
        FreeModeAvailable,

        /// <summary>
        /// Ads section
        /// </summary>
        AdsBanner,

        /// <summary>
        /// Preroll ad section
        /// </summary>
        AdsPreroll,

        /// <summary>
        /// Video background matching the artist is disabled
        /// </summary>
        VideoBackgroundDisabled,

        /// <summary>
        /// No lead vocal on at least one song in the session lead vocal list
        /// </summary>
        LeadVocalUnavailable,

        /// <summary>
        /// Indicates all MyPreferences functionality should be enabled on clients
        /// </summary>
        MyPreferences,

        /// <summary>
        /// Indicates all MyHistory functionality should be enabled on clients
        /// </summary> 
        MyHistory,

        /// <summary>
        /// Honeymoon period after install if apps flyer install no Ad.
        /// </summary>
        HoneymoonPeriod,

        /// <summary>
        /// Preroll Ad delay to show after honeymoon period.
        /// </summary>
        AdsPrerollPeriod,

        /// <summary>
        /// Limit songs queue count if limit enable.
        /// </summary>
        LimitedSongQueue,
    }
}
