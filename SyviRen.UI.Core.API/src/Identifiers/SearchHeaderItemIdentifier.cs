/*
 * String identifiers for the search header's text field and its artist and karaoke-song search
 * entries.
 */
namespace SyviRen.UI.Core.API.Identifiers
{
    public class SearchHeaderItemIdentifier
    {
        #region Access

        public const string SEARCH_TEXT = "search_text";
        public const string SEARCH_ARTIST = "search_artist";
        public const string SEARCH_KARAOKE_SONG = "search_karaoke_song";

        #endregion Access
    }
}
