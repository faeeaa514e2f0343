using System;
using System.Collections.Generic;
using Communication.Galaxie.Model;

namespace SyviRen.Core.Player
{
    /// <summary>
    /// Manages the addition of songs to the queue and playing them.
    /// </summary>
    public interface ISingManager
    {
        /// <summary>
        /// A flag to specify if we would like to ignore the auto play next song we normally do when a song 
        /// finishes playing. Set this to True to ignore the next auto play.
        /// </summary>
        bool SkipAutoPlayNextSong { get; set; }

        /// <summary>
        /// Clear the song queue without calling an action when the queue gets cleared.
        /// </summary>
        void ClearSongQueue();

        /// <summary>
        /// Clear the song queue calling an action when the queue gets cleared.
        /// </summary>
        /// <param name="onPositiveAction">Action to be called when the queue is cleared.</param>
        void ClearSongQueue(Action onPositiveAction);

        /// <summary>
        /// Add a song after the last song in the queue.
        /// </summary>
        /// <param name="karaokeSong">The song to be dedicated.</param>
        void SingLast(KaraokeSong karaokeSong, Action actionOnSuccess = null);

        /// <summary>
        /// Add a song after the current song in the queue.
        /// </summary>
        /// <param name="karaokeSong">The song to be dedicated.</param>
        void SingNext(KaraokeSong karaokeSong, Action actionOnSuccess = null);


        /// <summary>
        /// Play a song right now.
        /// </summary>
        /// <param name="karaokeSong">The song to be dedicated.</param>
        void SingNow(KaraokeSong karaokeSong, Action actionOnSuccess = null);

        /// <summary>
        /// Add a list of song to the song queue.
        /// </summary>
        /// <param name="songList">The list of song to be added to the queue.</param>
        /// <param name="addType">The type of which we would like to add the song list to the queue.</param>
        void SingSongList(List<KaraokeSong> songList, SongQueueAddType addType);
    }
}
