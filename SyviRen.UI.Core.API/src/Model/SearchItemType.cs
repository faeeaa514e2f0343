/*
 * Lists the search result kinds, with None as the enum's default value.
 */
namespace SyviRen.UI.Core.API.Model
{
    public enum SearchItemType
    {
        None,
        SongFromTitle,
        SongFromArtist,
        SongFromLyrics,
        PartyList,
        Artist
    }
}
