using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using Communication.Galaxie.Model;

namespace SyviRen.Core.Player
{
    /// <summary>
    /// Song queue contains all the songs that are going to be played next.
    /// </summary>
    public interface ISongQueue : INotifyPropertyChanged
    {
        /// <summary>
        /// List of song in the queue.
        /// </summary>
        IImmutableList<KaraokeSong> Songs { get; }

        /// <summary>
        /// Current song that is going to be played.
        /// </summary>
        KaraokeSong CurrentSong { get; set; }

        /// <summary>
        /// Maximum song we can have in the queue.
        /// </summary>
        int MaxSongs { get; set; }

        /// <summary>
        /// Check whether the song queue is cleared.
        /// </summary>
        bool SongQueueCleared { get; set; }

        /// <summary>
        /// Add a song to the song queue after the specified song.
        /// Return true if the song is added successfully, false otherwise.
        /// </summary>
        /// <param name="karaokeSong">Song to be added.</param>
        bool AddAfter(KaraokeSong karaokeSong);

        /// <summary>
        /// Add a song to the song queue at the end of the queue.
        /// Return true if the song is added successfully, false otherwise.
        /// </summary>
        /// <param name="karaokeSong">Song to be added.</param>
        bool AddAtEnd(KaraokeSong karaokeSong);

        /// <summary>
        /// Add a song to the song queue after the currently playing song.
        /// Return true if the song is added successfully, false otherwise.
        /// </summary>
        /// <param name="karaokeSong">Song to be added.</param>
        bool AddNow(KaraokeSong karaokeSong);

        /// <summary>
        /// Add a list of song to the song queue.
        /// </summary>
        /// <param name="list">List of songs to be added.</param>
        /// <param name="addType">The type of queue add type.</param>
        void AddSongList(List<KaraokeSong> list, SongQueueAddType addType);

        /// <summary>
        /// Check whether a song can be added to the queue.
        /// </summary>
        /// <param name="karaokeSong">Song to be checked.</param>
        /// <returns>Returns true if song can be added successfully, false otherwise.</returns>
        bool CanAddSong(KaraokeSong karaokeSong);

        /// <summary>
        /// Check whether a list of song can be added to the queue.
        /// </summary>
        /// <param name="list">Song list to be checked.</param>
        /// <returns>Returns true if list can be added successfully, false otherwise.</returns>
        bool CanAddSongList(List<KaraokeSong> list);

        /// <summary>
        /// Clears the queue.
        /// </summary>
        void Clear();

        /// <summary>
        /// Load the song queue with a song list to play.
        /// </summary>
        /// <param name="songList">List of songs to be loaded to the queue.</param>
        /// <returns>Returns true if the song queue is loaded successfully, false otherwise.</returns>
        bool Load(IList<KaraokeSong> songList);

        /// <summary>
        /// Load the song queue with a song list to play.
        /// </summary>
        /// <param name="songList">List of songs to be loaded to the queue.</param>
        /// <param name="currentSongIndex">Index of the current song to be played.</param>
        /// <returns>Returns true if the song queue is loaded successfully, false otherwise.</returns>
        bool Load(IList<KaraokeSong> songList, int currentSongIndex);

        /// <summary>
        /// Move a song to a desired place in the queue.
        /// </summary>
        /// <param name="karaokeSong">The song to be moved.</param>
        /// <param name="indexToMoveTo">Index to which the song is to be moved.</param>
        /// <returns>Returns true if the song is added successfully, false otherwise.</returns>
        bool MoveTo(KaraokeSong karaokeSong, int indexToMoveTo);

        /// <summary>
        /// Remove a song from the queue.
        /// </summary>
        /// <param name="karaokeSong">The song to be removed.</param>
        /// <returns>Returns true if the song is removed successfully, false otherwise.</returns>
        bool Remove(KaraokeSong karaokeSong);
    }
}
