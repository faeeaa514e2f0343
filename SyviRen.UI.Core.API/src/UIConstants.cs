/*
 * Holds shared UI constants: the logging channel, font family, app rating thresholds and delays,
 * layer keys, and password and category limits.
 */
using System;
namespace SyviRen.UI.Core.API
{
	public static class UIConstants
	{
		public const string LOGGING_CHANNEL = "sk_ui";

		/// <summary>
		/// This is static readonly rather than const, so other assemblies read it at run time
		/// instead of copying the value in when they compile.
		/// </summary>
		public static readonly string SK_FONT = "Montserrat";

        public const int APP_RATING_MINIMUM_NUMBER_OF_LAUNCHES = 5;
        public const int APP_RATING_MINIMUM_NUMBER_OF_POINTS = 75;
        /// <summary>
        /// TimeSpan cannot be a const, so both rating delays are static readonly and are built from
        /// whole days.
        /// </summary>
        public static readonly TimeSpan APP_RATING_MINIMUM_TIME_DELAY = TimeSpan.FromDays(2);
        public static readonly TimeSpan APP_RATING_ASK_LATER_DELAY = TimeSpan.FromDays(60);

		public const string DAILY_REVISION = "";

		public const string MC_NOTIFICATION_CHANNEL_ID = "mc_notification_id";

		public const int MIN_PASSWORD_LENGHT = 8;
        
        #region Layers
        /// <summary>
        /// Layer keys are plain strings, so every place that looks up a layer must use exactly
        /// these values.
        /// </summary>
        public const string KARAOKE_PAGE_ID = "KARAOKE_HOMEPAGE";

		public const string OVERLAY_LAYER_KEY = "overlay_layer";
		public const string PLAYER_LAYER_KEY = "player_layer";
		public const string CONTEXT_MENU_LAYER_KEY = "context_menu_layer"; 
		public const string PREROLL_LAYER_KEY = "preroll_layer";

		#endregion

		public const int CATEGORY_MAX_ITEMS = 10;
	}


}
