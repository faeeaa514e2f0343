/*
 * Holds the feature keys as compile-time string constants, each kept with its exact casing.
 */
namespace SyviRen.Communication.Implementation.Request
{
    internal class FeatureConstants
    {
        public const string FEATURE_KARAOKE_ALBUM_COVERS = "KARAOKE_ALBUM_COVERS";

        public const string FEATURE_KARAOKE_MINIMAL_IN_STYLE_OF = "KARAOKE_MINIMAL_IN_STYLE_OF";

        /// <summary>
        /// Unlike most keys here, this one and the two period keys are lower-case; the casing is
        /// part of the value, so changing it changes every comparison made against it.
        /// </summary>
        public const string FEATURE_KARAOKE_PAYMENT_MODE = "payment_mode";

        public const string FEATURE_FREE_MODE = "FREE_MODE";

        public const string FEATURE_FREE_MODE_AVAILABLE = "FREE_MODE_AVAILABLE";

        public const string FEATURE_ADS_BANNER = "ADS_BANNER";

        public const string FEATURE_ADS_PREROLL = "ADS_PREROLL";

        public const string FEATURE_LEAD_VOCAL_UNAVAILABLE = "LEAD_VOCAL_UNAVAILABLE";

        public const string FEATURE_VIDEO_BACKGROUND_DISABLED = "VIDEO_BACKGROUND_DISABLED";

        public const string FEATURE_MY_PREFERENCES = "MY_PREFERENCES";

        public const string FEATURE_MY_HISTORY = "MY_HISTORY";

        public const string FEATURE_HONEYMOON_PERIOD = "honeymoon_period";

        public const string FEATURE_ADS_PREROLL_PERIOD = "ads_preroll_period";

        public const string FEATURE_LIMITED_SONG_QUEUE = "LIMITED_SONG_QUEUE";
    }
}
