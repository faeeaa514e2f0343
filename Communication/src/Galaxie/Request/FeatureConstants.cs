namespace Communication.Galaxie.Request
{
    /// <summary>
    /// Contains constant values related to features.
    /// </summary>
    class FeatureConstants
    {
        /// <summary>
        /// Karaoke album covers feature
        /// </summary>
        public const string FEATURE_KARAOKE_ALBUM_COVERS = "KARAOKE_ALBUM_COVERS";

        /// <summary>
        /// Karaoke minimal in the style of feature.
        /// </summary>
        public const string FEATURE_KARAOKE_MINIMAL_IN_STYLE_OF = "KARAOKE_MINIMAL_IN_STYLE_OF";

        /// <summary>
        /// Payment Method feature
        /// </summary>
        public const string FEATURE_KARAOKE_PAYMENT_MODE = "payment_mode";

        /// <summary>
        /// Free Mode flag feature.
        /// </summary>
        public const string FEATURE_FREE_MODE = "FREE_MODE";

        /// <summary>
        /// Free Mode availability flag feature.
        /// </summary>
        public const string FEATURE_FREE_MODE_AVAILABLE = "FREE_MODE_AVAILABLE";

        /// <summary>
        /// Banner ad feature.
        /// </summary>
        public const string FEATURE_ADS_BANNER = "ADS_BANNER";

        /// <summary>
        /// Pre-roll ad feature
        /// </summary>
        public const string FEATURE_ADS_PREROLL = "ADS_PREROLL";

        /// <summary>
        /// Lead vocal unavailable feature flag.
        /// </summary>
        public const string FEATURE_LEAD_VOCAL_UNAVAILABLE = "LEAD_VOCAL_UNAVAILABLE";

        /// <summary>
        /// Video Background Disabled feature flag.
        /// </summary>
        public const string FEATURE_VIDEO_BACKGROUND_DISABLED = "VIDEO_BACKGROUND_DISABLED";

        /// <summary>
        /// My Preferences feature flag.
        /// </summary>
        public const string FEATURE_MY_PREFERENCES = "MY_PREFERENCES";

        /// <summary>
        /// My History feature flag.
        /// </summary>
        public const string FEATURE_MY_HISTORY = "MY_HISTORY";

        /// <summary>
        /// Some flag names are lowercase while others are uppercase; each constant has to match the
        /// server's spelling exactly, because the names are compared as strings.
        /// </summary>
        public const string FEATURE_HONEYMOON_PERIOD = "honeymoon_period";

        /// <summary>
        /// The lowercase spelling of this flag name is intentional; see the note on the honeymoon
        /// flag above.
        /// </summary>
        public const string FEATURE_ADS_PREROLL_PERIOD = "ads_preroll_period";

        /// <summary>
        /// FEATURE FLAG - Karaoke Song Queue Limit
        /// </summary>
        public const string FEATURE_LIMITED_SONG_QUEUE = "LIMITED_SONG_QUEUE";
    }
}
