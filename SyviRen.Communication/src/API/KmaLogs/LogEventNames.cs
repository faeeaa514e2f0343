namespace SyviRen.Communication.API.KmaLogs
{
    /// <summary>
    /// KMA Log Data Request Event listing
    /// </summary>
    /// <remarks>
    /// Log event names are the definitive source and should have the same strings in the client and server.
    /// If the client needs to map to an alias name for some reason it may modify the string later.
    /// </remarks>
    public static class LogEventNames
    {
        /// <summary>
        /// KMA Log Data Request Event App Opened
        /// </summary>
        public const string APP_OPENED = "AppOpened";

        /// <summary>
        /// KMA Log Data Request Event Apple Search Ads Attribution
        /// </summary>
        public const string APPLE_SEARCH_ADS_ATTRIBUTION = "AppleSearchAdsAttribution";

        /// <summary>
        /// KMA Log Data Request Event AppsFlyer Attribution
        /// </summary>
        public const string APPS_FLYER_ATTRIBUTION = "AppsFlyerAttribution";

		/// <summary>
        /// KMA Log Data Request Event AppsFlyer Retargeting
        /// </summary>
        public const string APPS_FLYER_RETARGETING = "AppsFlyerRetargeting";


		/// <summary>
        /// KMA Log Data Request Event Preroll Ad Completed
        /// </summary>
        public const string PREROLL_AD_COMPLETED = "PrerollAdCompleted";

        /// <summary>
        /// KMA Log Data Request Event Preroll Ad Skipped
        /// </summary>
        public const string PREROLL_AD_SKIPPED = "PrerollAdSkipped";

        /// <summary>
        /// KMA Log Data Request Event Preroll Ad Started
        /// </summary>
        public const string PREROLL_AD_STARTED = "PrerollAdStarted";

    }
}
