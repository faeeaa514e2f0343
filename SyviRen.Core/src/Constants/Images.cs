/*
 * Maps each UI image to the resource name that image loaders take, such as Image.FromResource in
 * CastButton. Most names are the property name in lower snake case; for example,
 * ContextualIconsSingNow becomes contextual_icons_sing_now. Every property is a getter-only static
 * set once when the type initializes, so callers read names without creating an instance.
 */
namespace SyviRen.Core.Constants
{
    /// <summary>
    /// The class is not static and has a public empty constructor, but instances carry no state,
    /// because every name lives on the type itself.
    /// </summary>
    public class Images
    {
        public Images()
        {
        }

        /// <summary>
        /// Names ending in Sk or Sellezo are per-brand variants of the same image; keep each pair in
        /// step when adding one.
        /// </summary>
        public static string ArrowDownSk { get; } = "arrow_down_sk";

        /// <summary>
        /// ArrowRightSk and ArrowRightSellezo are one such per-brand pair. ArrowViewAll,
        /// ArrowViewAllDark and BackArrow below carry no brand suffix.
        /// </summary>
        public static string ArrowRightSk { get; } = "arrow_right_sk";

        public static string ArrowRightSellezo { get; } = "arrow_right_sellezo";

        public static string ArrowUpSk { get; } = "arrow_up_sk";

        /// <summary>
        /// These two differ by a Dark suffix rather than a brand suffix, so picking between them is
        /// separate from the Sk and Sellezo choice.
        /// </summary>
        public static string ArrowViewAll { get; } = "arrow_view_all";

        public static string ArrowViewAllDark { get; } = "arrow_view_all_dark";

        public static string BackArrow { get; } = "back_arrow";

        /// <summary>
        /// ButtonCast, ButtonCastConnected and ButtonCastConnecting are the three looks CastButton
        /// uses. ButtonCast is shown for any state other than Connected or Connecting, and
        /// ButtonCastConnected is shown for Connected.
        /// </summary>
        public static string ButtonCast { get; } = "button_cast";

        public static string ButtonCastConnected { get; } = "button_cast_connected";

        /// <summary>
        /// This name is loaded as a Lottie animation, not an image. CastButton appends .json, so
        /// the file it opens is button_cast_connecting.json, and renaming this value means renaming
        /// that file.
        /// </summary>
        public static string ButtonCastConnecting { get; } = "button_cast_connecting";

        public static string ButtonSetting { get; } = "button_setting";

        public static string CheckSk { get; } = "check_sk";

        public static string CheckSellezo { get; } = "check_sellezo";

        public static string ClosePopup { get; } = "close_popup";

        /// <summary>
        /// Each ContextualIcons name has an Sk partner, and both strings must match existing
        /// resources exactly. ContextualIconsAddPlaylist and ContextualIconsAddToPlaylist are
        /// different names pointing at different resources.
        /// </summary>
        public static string ContextualIconsAddPlaylist { get; } = "contextual_icons_add_playlist";

        public static string ContextualIconsAddPlaylistSk { get; } = "contextual_icons_add_playlist_sk";

        public static string ContextualIconsAddToFavorites { get; } = "contextual_icons_add_to_favorites";

        public static string ContextualIconsAddToFavoritesSk { get; } = "contextual_icons_add_to_favorites_sk";

        public static string ContextualIconsAddToPlaylist { get; } = "contextual_icons_add_to_playlist";

        public static string ContextualIconsAddToPlaylistSk { get; } = "contextual_icons_add_to_playlist_sk";

        public static string ContextualIconsCancel { get; } = "contextual_icons_cancel";

        public static string ContextualIconsCancelSk { get; } = "contextual_icons_cancel_sk";

        public static string ContextualIconsCommunicationPreferences { get; } = "contextual_icons_communication_preferences";

        public static string ContextualIconsCommunicationPreferencesSk { get; } = "contextual_icons_communication_preferences_sk";

        public static string ContextualIconsDeletePlaylist { get; } = "contextual_icons_delete_playlist";

        public static string ContextualIconsDeletePlaylistSk { get; } = "contextual_icons_delete_playlist_sk";

        public static string ContextualIconsModifySubscription { get; } = "contextual_icons_modify_subscription";

        public static string ContextualIconsModifySubscriptionSk { get; } = "contextual_icons_modify_subscription_sk";

        public static string ContextualIconsPlaylistSongs { get; } = "contextual_icons_playlist_songs";

        public static string ContextualIconsPlaylistSongsSk { get; } = "contextual_icons_playlist_songs_sk";

        public static string ContextualIconsProductRegistration { get; } = "contextual_icons_product_registration";

        public static string ContextualIconsProductRegistrationSk { get; } = "contextual_icons_product_registration_sk";

        public static string ContextualIconsRename { get; } = "contextual_icons_rename";

        public static string ContextualIconsRenameSk { get; } = "contextual_icons_rename_sk";

        public static string ContextualIconsReset { get; } = "contextual_icons_reset";

        public static string ContextualIconsResetSk { get; } = "contextual_icons_reset_sk";

        public static string ContextualIconsRestorePurchase { get; } = "contextual_icons_restore_purchase";

        public static string ContextualIconsRestorePurchaseSk { get; } = "contextual_icons_restore_purchase_sk";

        public static string ContextualIconsSingLast { get; } = "contextual_icons_sing_last";

        public static string ContextualIconsSingLastSk { get; } = "contextual_icons_sing_last_sk";

        public static string ContextualIconsSingNext { get; } = "contextual_icons_sing_next";

        public static string ContextualIconsSingNextSk { get; } = "contextual_icons_sing_next_sk";

        public static string ContextualIconsSingNow { get; } = "contextual_icons_sing_now";

        public static string ContextualIconsSingNowSk { get; } = "contextual_icons_sing_now_sk";

        /// <summary>
        /// Cast device icons: the default icon has both a plain and a connected name, and the Dlna
        /// name is a connected form.
        /// </summary>
        public static string DefaultCastDeviceConnectedIcon { get; } = "default_cast_device_connected_icon";

        public static string DefaultCastDeviceIcon { get; } = "default_cast_device_icon";

        public static string DlnaCastDeviceConnectedIcon { get; } = "dlna_cast_device_connected_icon";

        public static string DotSk { get; } = "dot_sk";

        public static string DotSellezo { get; } = "dot_sellezo";

        public static string EmptyListImage { get; } = "empty_list_image";

        public static string EmptyPlayer { get; } = "empty_player";

        public static string FbIcon { get; } = "fb_icon";

        /// <summary>
        /// FreeSong has four forms: the base, Large, and an Sk version of each. Sk always comes
        /// last in a name, as in FreeSongLargeSk, never FreeSongSkLarge.
        /// </summary>
        public static string FreeSong { get; } = "free_song";

        public static string FreeSongLarge { get; } = "free_song_large";

        public static string FreeSongLargeSk { get; } = "free_song_large_sk";

        public static string FreeSongSk { get; } = "free_song_sk";

        /// <summary>
        /// Each of the Home, MyKaraoke, Search and Sing tabs has four names: the base, Selected,
        /// SelectedSk and Sk. A tab picks one by selection state and brand; for example, selected
        /// with Sk gives home_tab_selected_sk.
        /// </summary>
        public static string HomeTab { get; } = "home_tab";

        public static string HomeTabSelected { get; } = "home_tab_selected";

        public static string HomeTabSelectedSk { get; } = "home_tab_selected_sk";

        public static string HomeTabSk { get; } = "home_tab_sk";

        public static string LoginMicrophone { get; } = "login_microphone";

        /// <summary>
        /// SyviRen is lower-cased as a single word in the value, logo_syviren_sk, and is not split
        /// into two segments.
        /// </summary>
        public static string LogoSyviRenSk { get; } = "logo_syviren_sk";

        public static string Logos { get; } = "logos";

        public static string MenuBurger { get; } = "menu_burger";

        /// <summary>
        /// BuySongs and the four MyKaraoke category icons (Buy, FavoriteArtist, FavoriteSong and
        /// History) each pair with an Sk form.
        /// </summary>
        public static string MyKaraokeBuySongs { get; } = "my_karaoke_buy_songs";

        public static string MyKaraokeBuySongsSk { get; } = "my_karaoke_buy_songs_sk";

        public static string MyKaraokeCategoryBuy { get; } = "my_karaoke_category_buy";

        public static string MyKaraokeCategoryBuySk { get; } = "my_karaoke_category_buy_sk";

        public static string MyKaraokeCategoryFavoriteArtist { get; } = "my_karaoke_category_favorite_artist";

        public static string MyKaraokeCategoryFavoriteArtistSk { get; } = "my_karaoke_category_favorite_artist_sk";

        public static string MyKaraokeCategoryFavoriteSong { get; } = "my_karaoke_category_favorite_song";

        public static string MyKaraokeCategoryFavoriteSongSk { get; } = "my_karaoke_category_favorite_song_sk";

        public static string MyKaraokeCategoryHistory { get; } = "my_karaoke_category_history";

        public static string MyKaraokeCategoryHistorySk { get; } = "my_karaoke_category_history_sk";

        public static string MyKaraokeTab { get; } = "my_karaoke_tab";

        public static string MyKaraokeTabSelected { get; } = "my_karaoke_tab_selected";

        public static string MyKaraokeTabSelectedSk { get; } = "my_karaoke_tab_selected_sk";

        public static string MyKaraokeTabSk { get; } = "my_karaoke_tab_sk";

        /// <summary>
        /// Only the first onboarding image has per-brand forms, Sk and Sellezo; images 2 to 5 have
        /// one name each. The digit gets its own segment, as in onboarding_1_sk.
        /// </summary>
        public static string Onboarding1Sk { get; } = "onboarding_1_sk";

        public static string Onboarding1Sellezo { get; } = "onboarding_1_sellezo";

        public static string Onboarding2 { get; } = "onboarding_2";

        public static string Onboarding3 { get; } = "onboarding_3";

        public static string Onboarding4 { get; } = "onboarding_4";

        public static string Onboarding5 { get; } = "onboarding_5";

        /// <summary>
        /// OptionsIcon and OptionsIconHl each have an Sk form, and Sk follows Hl in the name, as in
        /// options_icon_hl_sk.
        /// </summary>
        public static string OptionsIcon { get; } = "options_icon";

        public static string OptionsIconHl { get; } = "options_icon_hl";

        public static string OptionsIconHlSk { get; } = "options_icon_hl_sk";

        public static string OptionsIconSk { get; } = "options_icon_sk";

        public static string PlayButton { get; } = "play_button";

        /// <summary>
        /// Player icons have no Sk forms. Favorite has two names, add and added, for its two
        /// states.
        /// </summary>
        public static string PlayerAddToFavoriteIcon { get; } = "player_add_to_favorite_icon";

        public static string PlayerAddToPlaylistIcon { get; } = "player_add_to_playlist_icon";

        public static string PlayerAddedToFavoriteIcon { get; } = "player_added_to_favorite_icon";

        /// <summary>
        /// The five transport controls are next, pause, play, previous and replay, each a single
        /// name with no brand variant.
        /// </summary>
        public static string PlayerControlNext { get; } = "player_control_next";

        public static string PlayerControlPause { get; } = "player_control_pause";

        public static string PlayerControlPlay { get; } = "player_control_play";

        public static string PlayerControlPrevious { get; } = "player_control_previous";

        public static string PlayerControlReplay { get; } = "player_control_replay";

        /// <summary>
        /// Lead vocal has three names: on, off and non available. The last keeps non_available as
        /// two segments in its value.
        /// </summary>
        public static string PlayerLeadvocalNonAvailable { get; } = "player_leadvocal_non_available";

        public static string PlayerLeadvocalOff { get; } = "player_leadvocal_off";

        public static string PlayerLeadvocalOn { get; } = "player_leadvocal_on";

        public static string PlayerMaximize { get; } = "player_maximize";

        public static string PlayerMinimize { get; } = "player_minimize";

        public static string PlayerOptionsIcon { get; } = "player_options_icon";

        /// <summary>
        /// The value keeps the spelling of the property name, player_pitch_ajust_song, so the
        /// resource must carry exactly that name.
        /// </summary>
        public static string PlayerPitchAjustSong { get; } = "player_pitch_ajust_song";

        public static string PurchasedSong { get; } = "purchased_song";

        public static string PurchasedSongSk { get; } = "purchased_song_sk";

        /// <summary>
        /// QueuelistRepeat and QueuelistRepeat1 are two separate repeat icons; the digit becomes
        /// its own segment, queuelist_repeat_1.
        /// </summary>
        public static string QueuelistRepeat { get; } = "queuelist_repeat";

        public static string QueuelistRepeat1 { get; } = "queuelist_repeat_1";

        public static string QueuelistShuffle { get; } = "queuelist_shuffle";

        public static string QueuelistTarget { get; } = "queuelist_target";

        public static string RetryPageIcon { get; } = "retry_page_icon";

        /// <summary>
        /// SampleIcon pairs with an Sk form, and so do PurchasedSong above and SearchImage below.
        /// </summary>
        public static string SampleIcon { get; } = "sample_icon";

        public static string SampleIconSk { get; } = "sample_icon_sk";

        /// <summary>
        /// SearchCleartext has no Sk form, while SearchImage and all four search tab names do.
        /// </summary>
        public static string SearchCleartext { get; } = "search_cleartext";

        public static string SearchImage { get; } = "search_image";

        public static string SearchImageSk { get; } = "search_image_sk";

        public static string SearchTab { get; } = "search_tab";

        public static string SearchTabSelected { get; } = "search_tab_selected";

        public static string SearchTabSelectedSk { get; } = "search_tab_selected_sk";

        public static string SearchTabSk { get; } = "search_tab_sk";

        /// <summary>
        /// Unlike onboarding_1_sk and queuelist_repeat_1, these values join the digit with no
        /// underscore, as in sing_animation2 and sing_animation3. Look them up by the exact string.
        /// </summary>
        public static string SingAnimation { get; } = "sing_animation";

        public static string SingAnimation2 { get; } = "sing_animation2";

        public static string SingAnimation3 { get; } = "sing_animation3";

        public static string SingTab { get; } = "sing_tab";

        public static string SingTabSelected { get; } = "sing_tab_selected";

        public static string SingTabSelectedSk { get; } = "sing_tab_selected_sk";

        public static string SingTabSk { get; } = "sing_tab_sk";

        /// <summary>
        /// The singing machine logo has a plain name and a Header name, and neither has a brand
        /// suffix.
        /// </summary>
        public static string SingingMachineLogo { get; } = "singing_machine_logo";

        public static string SingingMachineLogoHeader { get; } = "singing_machine_logo_header";

        /// <summary>
        /// As in logo_syviren_sk, SyviRen is written here as the single lower-case word syviren.
        /// </summary>
        public static string SyviRenLogoBw { get; } = "syviren_logo_bw";

        public static string SubscriptionImage { get; } = "subscription_image";

        /// <summary>
        /// Only the on state of the toggle has an Sk form; ToggleMenuOff has a single name.
        /// </summary>
        public static string ToggleMenuOff { get; } = "toggle_menu_off";

        public static string ToggleMenuOn { get; } = "toggle_menu_on";

        public static string ToggleMenuOnSk { get; } = "toggle_menu_on_sk";

        /// <summary>
        /// Upgrade is a single name with no brand or state variant.
        /// </summary>
        public static string Upgrade { get; } = "upgrade";
    }
}
