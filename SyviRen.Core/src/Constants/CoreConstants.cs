/*
 * Holds app-wide values: cast receiver app IDs per build stage, MC app IDs and access tokens per
 * brand, ad setting keys, app-rating thresholds, a font name and UI layer keys. Most are const, so
 * their values are compiled into any code that uses them. The TimeSpan and font values are static
 * readonly, so they are read at run time instead.
 */
using System;
using Cyrodor.UI.Core.API.Attribute;

namespace SyviRen.Core.Constants
{
    [IgnoreReordering]
    public static class CoreConstants
    {
        /// <summary>
        /// App IDs come in DEV and PROD pairs for each app; the CYRODOR app also has a PRE_DEV ID.
        /// </summary>
        public const string SINGING_MACHINE_CHROMECAST_APP_ID_DEV = "CHROMECAST_APP_ID_PLACEHOLDER_1";
        public const string SINGING_MACHINE_CHROMECAST_APP_ID_PROD = "CHROMECAST_APP_ID_PLACEHOLDER_2";

        public const string CYRODOR_CHROMECAST_APP_ID_DEV = "CHROMECAST_APP_ID_PLACEHOLDER_3";
        public const string CYRODOR_CHROMECAST_APP_ID_PROD = "CHROMECAST_APP_ID_PLACEHOLDER_4";
        /// <summary>
        /// The value uses the urn:x-cast: prefix form that cast custom message namespaces take.
        /// </summary>
        public const string CHROMECAST_NAMESPACE = "urn:x-cast:com.google.ads.ima.cast";
        public const string CYRODOR_CHROMECAST_APP_ID_PRE_DEV = "CHROMECAST_APP_ID_PLACEHOLDER_5";

        /// <summary>
        /// Each brand has its own MC app ID and access token, while the MID, sender ID and server
        /// URL below are single values shared by both.
        /// </summary>
        public const string MC_KARAOKE_APP_ID = "MC_APP_ID_PLACEHOLDER_1";
        public const string MC_KARAOKE_ACCESS_TOKEN = "MC_ACCESS_TOKEN_PLACEHOLDER_1";

        public const string MC_SELLEZO_APP_ID = "MC_APP_ID_PLACEHOLDER_2";
        public const string MC_SELLEZO_ACCESS_TOKEN = "MC_ACCESS_TOKEN_PLACEHOLDER_2";

        public const string MC_MID = "MC_MID_PLACEHOLDER";
        public const string MC_SENDER_ID = "MC_SENDER_ID_PLACEHOLDER";
        public const string MC_SERVER_URL = "https://marketing-tenant.example/";

        public const string MC_NOTIFICATION_CHANNEL_ID = "karaoke_notification";

        public const string BANNER_TAG = "dfp_banner_tag";
        public const string PRE_ROLL_TAG = "dfp_video_tag";
        public const string PRE_ROLL_CHROMECAST_TAG = "dfp_chromecast_video_tag";
        public const string BANNER_DURATION_TAG = "banner_ads_duration_in_sec";

        /// <summary>
        /// TimeSpan cannot be const, so these are static readonly. The rating thresholds are 60
        /// days and 2 days here, plus 5 launches and 75 points below.
        /// </summary>
        public static readonly TimeSpan APP_RATING_ASK_LATER_DELAY = TimeSpan.FromDays(60);
        public static readonly TimeSpan APP_RATING_MINIMUM_TIME_DELAY = TimeSpan.FromDays(2);
        public const int APP_RATING_MINIMUM_NUMBER_OF_LAUNCHES = 5;
        public const int APP_RATING_MINIMUM_NUMBER_OF_POINTS = 75;

        public static readonly String SK_FONT = "Montserrat";

        public const int CATEGORY_MAX_ITEMS = 10;
        public const string CONTEXT_MENU_LAYER_KEY = "context_menu_layer";
        public const string DAILY_REVISION = "";
        public const string KARAOKE_PAGE_ID = "KARAOKE_HOMEPAGE";
        public const string LOGGING_CHANNEL = "sk_ui";
        public const int MIN_PASSWORD_LENGHT = 8;
        public const string OVERLAY_LAYER_KEY = "overlay_layer";
        public const string PLAYER_LAYER_KEY = "player_layer";
        public const string PREROLL_LAYER_KEY = "preroll_layer";
    }
}
