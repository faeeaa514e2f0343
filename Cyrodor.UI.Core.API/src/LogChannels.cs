namespace Cyrodor.UI.Core.API
{
    /// <summary>
    /// Represents a wrapper for all logging channels for the app domain. 
    /// </summary>
    public static class LogChannels
    {
        /// <summary>
        /// Channel names are plain string constants, so renaming one breaks any log filtering that
        /// relies on it.
        /// </summary>
        public const string NETWORK_CHANNEL = "cyrodor_network";

        /// <summary>
        /// Logs our UI Android library events
        /// </summary>
        public const string UI_ANDROID_CHANNEL = "cyrodor_ui_android";

        /// <summary>
        /// Logs our UI animations
        /// </summary>
        public const string UI_ANIMATIONS_CHANNEL = "cyrodor_ui_animations";

        /// <summary>
        /// Logs our UI core business component's events
        /// </summary>
        public const string UI_CORE_CHANNEL = "cyrodor_ui_core";

        /// <summary>
        /// Logs our UI iOS library events
        /// </summary>
        public const string UI_IOS_CHANNEL = "cyrodor_ui_ios";

        /// <summary>
        /// This name differs in form from the other channels, which are lowercase and prefixed with
        /// cyrodor_.
        /// </summary>
        public const string LOGGING_NAVIGATION_CHANNEL = "Cyrodor_Loggging_NavigationLogs";
    }
}
