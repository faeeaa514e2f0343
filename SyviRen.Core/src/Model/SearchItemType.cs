using System;

namespace SyviRen.Core.Model
{
    /// <summary>
    ///     Represent the difference types of search results.
    /// </summary>
    public enum SearchItemType
    {
        /// <summary>
        ///     Type unknown.
        /// </summary>
        None,

        /// <summary>
        ///     Song result from his title.
        /// </summary>
        SongFromTitle,

        /// <summary>
        ///     Song result from his artist.
        /// </summary>
        SongFromArtist,

        /// <summary>
        ///     Song result from his lyrics.
        /// </summary>
        SongFromLyrics,

        /// <summary>
        ///     A party mix result
        /// </summary>
        PartyList,

        /// <summary>
        ///     Artist result of search
        /// </summary>
        Artist
    }
}
