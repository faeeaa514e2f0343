/*
 * Holds string keys for analytics and logging: log channel names, event names, event parameter
 * names and one user property. Events mostly come in families whose start, success, failure or
 * cancel values share a prefix. A constant named EVENT_X_PARAMETER_... carries the name of event
 * X, while the PARAMETER_ constants carry no event name. A constant's name does not always match
 * its value, so look up the value before reusing one.
 */
namespace SyviRen.Core.Constants
{
	/// <summary>
	/// Logging constants.
	/// </summary>
	public static class LoggingConstants
	{
		/// <summary>
		/// Channel names that separate core, Chromecast and player log output.
		/// </summary>
		public const string LOGGING_CHANNEL = "sk_core";
		public const string LOGGING_CHROMECAST_CHANNEL = "sk_chromecast";
		public const string LOGGING_PLAYER_CHANNEL = "sk_player";

		/// <summary>
		/// Login events: Facebook and Apple each have a start event and a completed event, and
		/// their failures follow below.
		/// </summary>
		public const string EVENT_LOG_OUT = "LogOut";
		public const string EVENT_FACEBOOK_LOGIN = "FacebookLogin";
		public const string EVENT_FACEBOOK_LOGIN_COMPLETED = "FacebookLoginCompleted";
		public const string EVENT_APPLE_LOGIN = "AppleLogin";
		public const string EVENT_APPLE_LOGIN_COMPLETED = "AppleLoginCompleted";

		/// <summary>
		/// Facebook logins have failed, cancelled and error events, while Apple logins have only
		/// error and cancelled events.
		/// </summary>
		public const string EVENT_FACEBOOK_LOGIN_FAILED = "FacebookLoginFailed";
		public const string EVENT_FACEBOOK_LOGIN_CANCELLED = "FacebookLoginCancelled";
		public const string EVENT_FACEBOOK_LOGIN_ERROR = "FacebookLoginError";
		public const string EVENT_APPLE_LOGIN_ERROR = "AppleLoginError";
		public const string EVENT_APPLE_LOGIN_CANCELLED = "AppleLoginCancelled";

		/// <summary>
		/// Values mix naming styles, Navigate in PascalCase and preroll_ads in snake case, so copy
		/// a value exactly instead of inferring it from its constant name.
		/// </summary>
		public const string EVENT_NAVIGATE = "Navigate";
		public const string EVENT_PREROLL_ADS = "preroll_ads";

		/// <summary>
		/// PARAMETER_PRODUCT_TRANSACTION holds just transaction, so here too the value does not
		/// mirror the constant name.
		/// </summary>
		public const string PARAMETER_PAYMENT_GROUP = "payment_group";
		public const string PARAMETER_EXCEPTION = "exception";
		public const string PARAMETER_EMAIL = "email";
		public const string PARAMETER_PRODUCT = "product";
		public const string PARAMETER_PRODUCT_TRANSACTION = "transaction";

		public const string USER_PROPERTY_SUBSCRIPTION = "subscription_status";

		/// <summary>
		/// Communication agreement event, followed by three parameter names, one for each agreement
		/// option.
		/// </summary>
		public const string EVENT_COMMUNICATION_AGREEMENT = "CommunicationAgreement";

		public const string EVENT_COMMUNICATION_AGREEMENT_PARAMETER_NAME_KARAOKE_NEWSLETTERS = "karaoke_newsletters";

		public const string EVENT_COMMUNICATION_AGREEMENT_PARAMETER_NAME_KARAOKE_OFFERS = "karaoke_special_offers";

		public const string EVENT_COMMUNICATION_AGREEMENT_PARAMETER_NAME_THIRD_PARTY_OFFERS = "third_party_news_and_offers";

		/// <summary>
		/// The receipt refresh start constant has no Start suffix, but its value ends in Start; the
		/// success and failed values end in Success and Failed.
		/// </summary>
		public const string EVENT_REFRESH_RECEIPT = "RefreshReceiptStart";
		public const string EVENT_REFRESH_RECEIPT_SUCCESS = "RefreshReceiptSuccess";
		public const string EVENT_REFRESH_RECEIPT_FAILED = "RefreshReceiptFailed";


		/// <summary>
		/// The product request failure value is ProductRequestFailed, with no Purchase prefix.
		/// </summary>
		public const string EVENT_PURCHASE_COMPLETED = "PurchaseCompleted";
		public const string EVENT_PURCHASE_CANCELLED = "PurchaseCancelled";
		public const string EVENT_PURCHASE_FAILED = "PurchaseFailed";
		public const string EVENT_PURCHASE_ERROR_PRODUCT_REQUEST_FAILED = "ProductRequestFailed";

		public const string EVENT_PURCHASE_VALIDATION_SUCCESS = "PurchaseValidationSuccess";
		public const string EVENT_PURCHASE_VALIDATION_FAILED = "PurchaseValidationFailed";

		/// <summary>
		/// The constants say RESTORE_PURCHASE while the values say RestoreRequest, and besides
		/// success and failed there is a separate Nothing outcome.
		/// </summary>
		public const string EVENT_RESTORE_PURCHASE = "RestoreRequestStart";
		public const string EVENT_RESTORE_PURCHASE_SUCCESS = "RestoreRequestSuccess";
		public const string EVENT_RESTORE_PURCHASE_FAILED = "RestoreRequestFailed";
		public const string EVENT_RESTORE_PURCHASE_NOTHING = "RestoreRequestNothing";

		/// <summary>
		/// Receipt restore and restore validation below each have their own success and failed
		/// pair.
		/// </summary>
		public const string EVENT_RECEIPT_RESTORE_SUCCESS = "ReceiptRestoreSuccess";
		public const string EVENT_RECEIPT_RESTORE_FAILED = "ReceiptRestoreFailed";

		public const string EVENT_RESTORE_VALIDATION_SUCCESS = "RestoreValidationSuccess";
		public const string EVENT_RESTORE_VALIDATION_FAILED = "RestoreValidationFailed";

		public const string EVENT_SONG_QUEUE_COUNT = "SongQueueCount";
		public const string EVENT_SONG_QUEUE_COUNT_PARAMETER_NAME_COUNT = "count";

		/// <summary>
		/// PressSubscribe here and SubscribePress below are two distinct event values, so pick the
		/// constant by its value, not by its meaning.
		/// </summary>
		public const string EVENT_PRESS_SUBSCRIBE = "PressSubscribe";
		public const string EVENT_PRESS_SUBSCRIBE_PARAMETER_SOURCE = "Source";

		// new account button press
		public const string EVENT_CREATE_ACCOUNT_PRESS = "CreateAccountPress";
		/// <summary>
		/// Holds the same Source key as the subscribe press parameter.
		/// </summary>
		public const string EVENT_CREATE_ACCOUNT_PRESS_PARAMETER_SOURCE = "Source";

		public const string EVENT_SUBSCRIBE_PRESS = "SubscribePress";

		/// <summary>
		/// Song play event, written in snake case like its nine parameter keys.
		/// </summary>
		public const string EVENT_SONG_PLAY = "event_song_play";

		public const string EVENT_SONG_PLAY_PARAMETER_SONG_ID = "song_id";
		public const string EVENT_SONG_PLAY_PARAMETER_SONG_DURATION = "song_duration";
		public const string EVENT_SONG_PLAY_PARAMETER_DURATION_PLAYED = "duration_played";
		public const string EVENT_SONG_PLAY_PARAMETER_START_TIME = "start_time";
		/// <summary>
		/// Mix type and theme each have a _requested twin key beside them.
		/// </summary>
		public const string EVENT_SONG_PLAY_PARAMETER_MIX_TYPE = "mix_type";
		public const string EVENT_SONG_PLAY_PARAMETER_MIX_TYPE_REQUESTED = "mix_type_requested";
		public const string EVENT_SONG_PLAY_PARAMETER_THEME = "theme";
		public const string EVENT_SONG_PLAY_PARAMETER_THEME_REQUESTED = "theme_requested";
		public const string EVENT_SONG_PLAY_PARAMETER_KARAOKE_ASSET_ACCESS = "karaoke_asset_access";
	}
}
