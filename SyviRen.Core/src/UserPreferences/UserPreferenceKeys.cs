using Cyrodor.UI.Core.API.Attribute;

namespace SyviRen.Core.UserPreferences
{
    /// <summary>
    /// Contains all the user preference keys used in the application.
    /// There should be no other places where we use plain strings
    /// for user preferences, if there are they should be moved here.
    /// </summary>
    [IgnoreReordering]
    public class UserPreferenceKeys
    {
        /// <summary>
        /// The API base URL
        /// </summary>
        public const string API_BASE_URL = "AppsSettings_ApiBaseUrl";

        /// <summary>
        /// Whether the conversion data was sent to our web service
        /// </summary>
        public const string APPS_FLYER_CONVERSION_DATA_SENT = "AppsFlyerConversionDataSent";

        /// <summary>
        /// Whether the search ads log was send to our web service
        /// </summary>
        public const string SEARCH_ADS_LOG_ALREADY_SENT = "searchAdsLogAlreadySent";

        /// <summary>
        /// The time stamp of the last trial state.
        /// </summary>
        public const string TRIAL_TIME_STAMP = "trialTimeStamp";

        /// <summary>
        /// The time stamp of the last pre-roll ad shown. (Playlist)
        /// </summary>
        public const string LAST_PREROLL_TIME_STAMP = "lastPrerollTimeStamp";

        /// <summary>
        /// The first launch of the application.
        /// </summary>
        public const string IS_FIRST_LAUNCH = "isFirstLaunch";

        /// <summary>
        /// The guest ID of the user.
        /// </summary>
        public const string GUEST_ID = "guestID";

        /// <summary>
        /// Indicates for first time (onboarding) screen has been completed
        /// </summary>
        public const string ONBOARDING_DONE = "onboardingDone";

        /// <summary>
        /// The Marketing Cloud ContactKey
        /// </summary>
        public const string MARKETING_CLOUD_CONTACT_KEY = "MarketingCloud_ContactKey";

        /// <summary>
        /// Set of preferences overrides editable through debug settings
        /// </summary>
        public const string OVERRIDE_DATA_DICTIONARY = "Override_Data_Dictionary";

        /// <summary>
        /// Value added to the ad config
        /// </summary>
        public const string ADS_CONFIG_OVERRIDE = "adConfigOverride";
    }
}
