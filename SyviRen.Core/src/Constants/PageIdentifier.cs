/*
 * Holds page identifier strings, each prefixed Page_, grouped by area: startup and log on, tab
 * menu and contact, account and agreement prompts, developer and log settings, account pages,
 * tabs, song lists, search, browse, legal, FAQ, purchase and communication preferences.
 */
namespace SyviRen.Core.Constants
{
	/// <summary>
	/// Page identifiers (PageID).
	/// </summary>
	public static class PageIdentifier
	{
		public const string SPLASH = "Page_Splash";
		public const string ONBOARDING = "Page_Onboarding";
		public const string LANDING = "Page_Landing";
		public const string LOADING = "Page_Loading";
		/// <summary>
		/// Casing is not uniform: this value and the FAQ value are lowercase after the prefix,
		/// while the other values use PascalCase, so copy values exactly.
		/// </summary>
		public const string LOG_ON = "Page_log_on";

		public const string TAB_MENU = "Page_TabMenu";
		public const string CONTACT_US = "Page_ContactUs";
		public const string CONTACT_US_INFO = "Page_ContactUsInfo";

		public const string SUBSCRIBE_SUGGESTION = "Page_SubscribeSuggestion";
		public const string CREATE_ACCOUNT_SUGGESTION = "Page_CreateAccountSuggestion";
		public const string EULA_AGREEMENT = "Page_EulaAgreement";
		public const string COMMUNICATIONS_AGREEMENT = "Page_CommunicationAgreement";

		public const string DEV_SETTINGS = "Page_DevSettings";

		public const string LOGS_SETTINGS = "Page_LogsSettings";

		public const string ACCOUNT_AND_SETTINGS = "Page_AccountAndSettings";
		public const string ASK_PRODUCT_REGISTRATION = "Page_AskProductRegistration";
		public const string ABOUT = "Page_About";
		public const string PRODUCT_REGISTRATION = "Page_ProductRegistration";
		public const string SUBSCRIPTION = "Page_Subscription";
		public const string CREATE_ACCOUNT = "Page_CreateAccount";

		// My Karaoke
		public const string MY_KARAOKE_TAB = "Page_MyKaraokeTab";
		/// <summary>
		/// Together with the my-karaoke tab above, these make four tab pages.
		/// </summary>
		public const string PLAYER_TAB = "Page_PlayerTab";
		public const string SEARCH_TAB = "Page_SearchTab";
		public const string HOME_TAB = "Page_HomeTab";

		/// <summary>
		/// Song list pages, one for each list: simple, history, favorites, party mix and purchased
		/// songs.
		/// </summary>
		public const string SIMPLE_SONG_LIST = "Page_SimpleSongList";
		public const string MY_HISTORY_SONG_LIST = "Page_MyHistorySongList";
		public const string FAVORITE_SONG_LIST = "Page_FavoriteSongList";
		public const string PARTY_MIX_SONG_LIST = "Page_PartyMixSongList";
		public const string PURCHASED_SONGS_SONG_LIST = "Page_PurchasedSongsSongList";

		//Search
		public const string SEARCH_VIEW_ALL_SONG = "Page_SearchViewAllSongs";
		public const string SEARCH_VIEW_ALL_ARTISTS = "Page_SearchViewAllArtists";

		// Browse
		public const string ARTIST_LIST = "Page_ArtistList";
		public const string BROWSE_SONG_LIST = "Page_BrowseSongList";

		//legal screen
		public const string LEGAL_EULA = "Page_LegalEula";

		public const string LEGAL_PRIVACY = "Page_LegalPrivacy";

		public const string ARTIST_SONG_LIST = "Page_ArtistSongList";

		//FAQ
		public const string FAQ = "Page_faq";



		/// <summary>
		/// The purchase page is an identifier of its own, separate from the subscription page
		/// above.
		/// </summary>
		public const string PURCHASE = "Page_Purchase";

		// Communication Preferences
		public const string COMMUNICATION_PREFERENCES = "Page_CommunicationPreferences";
	}
}
