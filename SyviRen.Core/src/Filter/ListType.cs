/*
 * Defines list kinds as bit values that can be combined.
 */
namespace SyviRen.Core.Filter
{
    public enum ListType
    {
        Song = 1 << 0,
        Artist = 1 << 1,
        /// <summary>
        /// Song | Artist is 1 | 2 = 3, so a bitwise AND of ArtistSong with either flag is non-zero.
        /// </summary>
        ArtistSong = Song | Artist
    }
}
