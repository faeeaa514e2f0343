namespace SyviRen.Core.Popup
{
    /// <summary>
    /// List of contextual menu item type supported in the App.
    /// </summary>
    public enum ContextMenuItemType
    {
        /// <summary>
        /// Default when no menu action applies. The Add entries and the Sing entries are separate
        /// members even where their descriptions match, so handlers must treat them separately.
        /// </summary>
        None,

        /// <summary>
        /// To add the song to the current playing song queue as current playing song.
        /// </summary>
        SongQueueAddNow,
        
        /// <summary>
        /// To add the song to the current playing song queue as next to the current song.
        /// </summary>
        SongQueueAddNext,
        
        /// <summary>
        /// To add the song to the current playing song queue as the last song on the queue.
        /// </summary>
        SongQueueAddLast,
        
        /// <summary>
        /// To skip the current playing song and play the song immediately.
        /// </summary>
        SongQueueSingNow,
        
        /// <summary>
        /// To add the song to the current playing song queue right after the current song playing.
        /// </summary>
        SongQueueSingNext,
        
        /// <summary>
        /// To add the song to the current playing song queue as the last song on the queue.
        /// </summary>
        SongQueueSingLast,
        
        /// <summary>
        /// To remove the song from the current playing song queue.
        /// </summary>
        SongQueueRemove,
        
        /// <summary>
        /// Skip the current playing song and play the selected party mix playlist immediately.
        /// </summary>
        PartyMixSingNow,
        
        /// <summary>
        /// Add the selected party mix playlist as the last songs on the current playing song queue.
        /// </summary>
        PartyMixSingLast,
        
        /// <summary>
        /// Discard the current playing song queue and replace it with the selected party mix playlist.
        /// </summary>
        PartyMixReplace,
        
        /// <summary>
        /// These entries carry no description here; what they do depends on the code that handles
        /// them.
        /// </summary>
        AddToFavorite,
        RemoveFromFavorite,
    }
}
