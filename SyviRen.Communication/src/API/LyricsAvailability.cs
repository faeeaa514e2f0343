namespace SyviRen.Communication.API
{
    /// <summary>
    /// Availability child statuses of lyrics auxillery based information-lyricsAvailability.
    /// </summary>
    public enum LyricsAvailability
    {
        /// <summary>
        /// Lyrics are available.
        /// </summary>
        Available = 0,

        /// <summary>
        /// The track is instrumental.
        /// </summary>
        Instrumental = 1,

        /// <summary>
        /// Lyrics are unavailable.
        /// </summary>
        Unavailable = 2,

        /// <summary>
        /// Lyrics are not viewable.
        /// </summary>
        NotViewable = 3,

        /// <summary>
        /// An internal error occurred while getting the lyrics.
        /// </summary>
        InternalError = 4
    }
}
