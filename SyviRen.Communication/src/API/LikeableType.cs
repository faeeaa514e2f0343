namespace SyviRen.Communication.API
{
    /// <summary>
    /// Listing of likeable types
    /// </summary>
    public enum LikeableType
    {
        /// <summary>
        /// Artist or performer of karaoke song
        /// </summary>
        Artist,

        /// <summary>
        /// Music video channel
        /// </summary>
        Channel,

        /// <summary>
        /// Music track
        /// </summary>
        Track,

        /// <summary>
        /// Concert
        /// </summary>
        Concert,

        /// <summary>
        /// Karaoke song
        /// </summary>
        KaraokeSong
    }
}
