namespace SyviRen.Communication.API
{
    /// <summary>
    /// Listing of actions to take when requestion the next tune in a queue
    /// </summary>
    public enum NextTrackAction
    {
        /// <summary>
        /// Load next track
        /// </summary>
        Next,

        /// <summary>
        /// Load next track as a result of manual skip
        /// </summary>
        Skip,

        /// <summary>
        /// Record a track ban
        /// </summary>
        BanTrack,

        /// <summary>
        /// Record artist as a track ban
        /// </summary>
        BanArtist,

        /// <summary>
        /// Record album as a track ban
        /// </summary>
        BanAlbum,

        /// <summary>
        /// Load next track because the current operation failed
        /// </summary>
        SkipError,

        /// <summary>
        /// Load next track because the current track was not played
        /// </summary>
        SkipNotPlayed,

        /// <summary>
        /// Load next track as a result of the session having changed the tune criteria
        /// </summary>
        SmartTune
    }
}
