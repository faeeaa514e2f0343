namespace SyviRen.Core.Player
{
    /// <summary>
    /// Options for the type of which how we would like to add our song list to the song queue.
    /// </summary>
    public enum SongQueueAddType
    {
        /// <summary>
        /// We would want to add the song list to the very beginning of our song queue and play it right now.
        /// </summary>
        Now,
        
        /// <summary>
        /// We would want to add the song list next to current playing song in the song queue. This would mean
        /// the song list will be played after the current playing song.
        /// </summary>
        Next,
        
        /// <summary>
        /// We would want to add the song list to the song queue, but to the end of the song queue.
        /// </summary>
        Last,
    }
}
