/*
 * String identifiers for the developer settings screen's controls. They cover text fields for the
 * IP address and server URL, and buttons to choose a server, apply, cancel, open logs and reset
 * app rating. They also cover toggles for forced features, album covers, HTTPS, alert messages and
 * in-the-style-of display.
 */
namespace SyviRen.UI.Core.API.Identifiers
{
    public class DevSettingsIdentifier
    {
        public const string IP_ADDRESS_TEXT = "ip_address_text";
        public const string SERVER_URL_TEXT = "server_url_text";
        public const string CHOOSE_SERVER_URL_BUTTON = "choose_server_url_button";
        public const string APPLY_CHANGES_BUTTON = "apply_changes_button";
        public const string CANCEL_BUTTON = "Cancel";
        public const string FORCE_FEATURES_ENABLED_TOGGLE = "force_features_enabled_toggle";
        public const string SHOW_ALBUM_COVER_ENABLED_TOGGLE = "show_album_cover_enabled_toggle";
        public const string HTTPS_ENABLED_TOGGLE = "http_enabled_toggle";
        public const string ALERT_MESSAGE_ENABLED_TOGGLE = "alert_message_enabled_toggle";
        public const string LOGS_BUTTON = "logs_button";
        /// <summary>
        /// The app-rating group pairs a main settings toggle with three toggles that disable rating
        /// conditions by days, points and launches.
        /// </summary>
        public const string APP_RATING_SETTINGS_TOGGLE = "app_rating_settings_toggle";
        public const string APP_RATING_DISABLE_DAYS_TOGGLE = "app_rating_disable_days_toggle";
        public const string APP_RATING_DISABLE_POINTS_TOGGLE = "app_rating_disable_points_toggle";
        public const string APP_RATING_DISABLE_LAUNCHES_TOGGLE = "app_rating_disable_launches_toggle";
        public const string RESET_APP_RATING = "reset_app_rating_button";
        public const string SHOW_IN_THE_STYLE_OF_ENABLED_TOGGLE = "show_in_the_style_of_enabled_toggle";
    }
}
