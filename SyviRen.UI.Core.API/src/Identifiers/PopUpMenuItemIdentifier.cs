/*
 * String identifiers for song pop-up menu entries. They cover adding or singing a song last, next
 * or now, favorites, playlists, queue removal, song info, party-mix actions and cancel.
 */
namespace SyviRen.UI.Core.API.Identifiers
{
    public class PopUpMenuItemIdentifier
    {
        /// <summary>
        /// The add, sing and party-mix entries differ only in when the song plays: last, next or
        /// now.
        /// </summary>
        public const string ADD_SONG_LAST = "add_song_last";
        public const string ADD_SONG_NEXT = "add_song_next";
        public const string ADD_SONG_NOW = "add_song_now";
        public const string ADD_TO_FAVORITES = "add_to_favorites";
        public const string ADD_TO_PLAYLIST = "add_to_playlist";
        public const string CANCEL = "cancel";
        public const string REMOVE_FROM_FAVORITES = "remove_from_favorites";
        public const string REMOVE_FROM_QUEUE = "remove_from_queue";
        public const string SING_SONG_LAST = "sing_song_last";
        public const string SING_SONG_NEXT = "sing_song_next";
        public const string SING_SONG_NOW = "sing_song_now";
        public const string VIEW_SONG_INFO = "view_song_info";
        public const string REPLACE_QUEUE_WITH_PARTY_MIX = "replace_queue_with_party_mix";
        public const string SING_PARTY_MIX_LAST = "sing_party_mix_last";
        public const string SING_PARTY_MIX_NOW = "sing_party_mix_now";
    }
}
