namespace SyviRen.Core.Ads
{
	/// <summary>
	/// Ads constants.
	/// Some constants related to the ad are defined here.
	/// Some may be the copy of other existing constants but
	/// we prefer to put all most effectively all ad related
	/// constants here.
	/// 
	/// This sometimes increase the redondance since some constants
	/// already exist in the app constants.
	/// </summary>
	public static class AdsConstants
	{
		/// <summary>
		/// The phone banner ad width.
		/// </summary>
		public const int PHONE_BANNER_AD_WIDTH = 320;
		/// <summary>
		/// The height of the phone banner ad.
		/// </summary>
		public const int PHONE_BANNER_AD_HEIGHT = 50;
		/// <summary>
		/// The width of the tablet banner ad.
		/// </summary>
		public const int TABLET_BANNER_AD_WIDTH = 728;
		/// <summary>
		/// The height of the tablet banner ad.
		/// </summary>
		public const int TABLET_BANNER_AD_HEIGHT = 90;
		/// <summary>
		/// Default banner ad unit.
		/// </summary>
		public const string BANNER_AD_UNIT_DEFAULT = "/YOUR_NETWORK_CODE/YOUR_AD_UNIT";
		/// <summary>
		/// Log channel name for ad-related messages, kept apart from the core channels in
		/// LoggingConstants.
		/// </summary>
		public const string LOGGING_CHANNEL = "cyrodor_ads";
		/// <summary>
		/// Key to read the banner ads duration in seconds.
		/// </summary>
		public const string BANNER_ADS_DURATION_IN_SEC = "banner_ads_duration_in_sec";
		/// <summary>
		/// Fallback banner duration in seconds, for when the value under BANNER_ADS_DURATION_IN_SEC
		/// cannot be read.
		/// </summary>
		public const int BANNER_ADS_DURATION_IN_SEC_DEFAULT = 30;
	}
}
