/*
 * Decides which media player buttons (previous, next, play, pause, replay, buffering, favorite)
 * are visible, based on the song queue, the player's state and position, and the queue repeat
 * mode. It also handles button presses by changing the queue's current song or seeking the player.
 * The constructor binds repeat-mode and song-count changes on the player model to
 * UpdatePlayerControls. Player state and time changes only take effect when callers forward them
 * to OnPlayerStateChanged and OnCurrentTimeChanged. A 3000 ms position threshold decides whether
 * Previous restarts the current song or moves to the one before it.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using SyviRen.Core.Model;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Player
{
    /// <summary>
    /// Controlls visiblity of player buttons like previous, next, play and pause.
    /// </summary>
    public class PlayerButtonManager : NotifyProperty
    {
        /// <summary>
        /// Playback position in milliseconds. Below it, Previous moves to the prior song; at or
        /// past it, Previous seeks the current song back to 0. It also decides when the previous
        /// button is shown.
        /// </summary>
        private const long BUFFER_MILLISECONDS_VIDEO_PLAYER_PREVIOUS_SONG = 3000;

        private readonly PlayerModel playerModel;
        private readonly ISongQueue songQueue;
        /// <summary>
        /// Subscription to property changes on playerModel; it is disposed in Dispose.
        /// </summary>
        private readonly Binding playerModelBinding = new Binding();

        private bool showBuffering;
        private bool showFavorite;
        private bool showNext;
        private bool showPause;
        private bool showPlay;
        private bool showPrevious;
        private bool showReplay;

        public PlayerButtonManager(PlayerModel playerModel, ISongQueue songQueue)
        {
            this.playerModel = playerModel ?? throw new ArgumentNullException(nameof(playerModel));
            this.songQueue = songQueue ?? throw new ArgumentNullException(nameof(songQueue));

            // A change in either the repeat mode or the queue length recomputes previous, next and
            // replay visibility.
            playerModelBinding.BindingSource = playerModel;
            playerModelBinding.Bind(nameof(PlayerModel.SongQueueRepeatState), UpdatePlayerControls);
            playerModelBinding.Bind(nameof(PlayerModel.SongQueueListSongsCount), UpdatePlayerControls);
        }

        /// <summary>
        /// Gets a value indicating whether show buffering
        /// </summary>
        public bool ShowBuffering
        {
            get => showBuffering;
            set
            {
                // Notifies only when the value really changes, so the repeated recomputation in
                // UpdatePlayerControls raises no redundant events; the other Show setters follow
                // the same pattern.
                if (value != showBuffering)
                {
                    showBuffering = value;
                    NotifyPropertyChanged(nameof(ShowBuffering));
                }
            }
        }

        public bool ShowFavorite
        {
            get => showFavorite;
            set
            {
                if (value != showFavorite)
                {
                    showFavorite = value;
                    NotifyPropertyChanged(nameof(ShowFavorite));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether show next button
        /// </summary>
        public bool ShowNext
        {
            get => showNext;
            set
            {
                if (value != showNext)
                {
                    showNext = value;
                    NotifyPropertyChanged(nameof(ShowNext));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether show pause button
        /// </summary>
        public bool ShowPause
        {
            get => showPause;
            set
            {
                if (value != showPause)
                {
                    showPause = value;
                    NotifyPropertyChanged(nameof(ShowPause));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether show play button
        /// </summary>
        public bool ShowPlay
        {
            get => showPlay;
            set
            {
                if (value != showPlay)
                {
                    showPlay = value;
                    NotifyPropertyChanged(nameof(ShowPlay));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether show previous button
        /// </summary>
        public bool ShowPrevious
        {
            get => showPrevious;
            set
            {
                if (value != showPrevious)
                {
                    showPrevious = value;
                    NotifyPropertyChanged(nameof(ShowPrevious));
                }
            }
        }

        public bool ShowReplay
        {
            get => showReplay;
            set
            {
                if (value != showReplay)
                {
                    showReplay = value;
                    NotifyPropertyChanged(nameof(ShowReplay));
                }
            }
        }

        /// <summary>
        /// Recomputes controls only when the position crosses the 3000 ms threshold in either
        /// direction, with null treated as 0. For example, 2900 to 3100 triggers a refresh, 3100 to
        /// 3200 does not, and 5000 to null does.
        /// </summary>
        public void OnCurrentTimeChanged(long? old, long? newTime)
        {
            var oldValue = old ?? 0;
            var newValue = newTime ?? 0;

            if ((oldValue >= BUFFER_MILLISECONDS_VIDEO_PLAYER_PREVIOUS_SONG && newValue < BUFFER_MILLISECONDS_VIDEO_PLAYER_PREVIOUS_SONG) ||
                (oldValue < BUFFER_MILLISECONDS_VIDEO_PLAYER_PREVIOUS_SONG && newValue >= BUFFER_MILLISECONDS_VIDEO_PLAYER_PREVIOUS_SONG))
            {
                UpdatePlayerControls();
            }
        }

        /// <summary>
        /// Should be called when next button was pressed
        /// </summary>
        public void OnNext()
        {
            // With no current song there is nothing to advance from, so only the buttons are
            // refreshed.
            if (songQueue.CurrentSong is null)
            {
                UpdatePlayerControls();
                return;
            }

            int currentIndex = GetIndexOfCurrentSong();
            // The current song is not in Songs, so playback jumps to the first song. If Songs is
            // empty, nothing happens at all.
            if (currentIndex == -1 && songQueue.Songs.Count > 0)
            {
                songQueue.CurrentSong = songQueue.Songs[0];
            }
            else if (currentIndex != -1)
            {
                // Check index within bounds
                if (currentIndex + 1 < songQueue.Songs.Count)
                {
                    // For example, index 2 in a queue of 5 moves to index 3.
                    songQueue.CurrentSong = songQueue.Songs[currentIndex + 1];
                }
                else if (playerModel.SongQueueRepeatState != PlayerModel.SongQueueRepeatType.None)
                {
                    // Past the end with repeat on, playback wraps to the first song. If the
                    // current song already is the first, as in a one-song queue, it restarts by
                    // seeking to 0 instead of reassigning.
                    if (songQueue.CurrentSong == songQueue.Songs[0])
                    {
                        playerModel.CurrentPlayer.SeekTo(0);
                    }
                    else
                    {
                        songQueue.CurrentSong = songQueue.Songs[0];
                    }
                }
                else
                {
                    // At the end of the queue with no repeat, the song stays put and the buttons
                    // are refreshed, so next hides and replay can appear once playback has ended.
                    UpdatePlayerControls();
                }
            }
        }

        public void OnPause()
        {
            // No buttons are updated here; the play/pause swap happens through UpdateCenterControl
            // when OnPlayerStateChanged is called.
            playerModel.CurrentPlayer.Pause();
        }

        /// <summary>
        /// Should be called when play button was pressed
        /// </summary>
        public void OnPlay()
        {
            // A player in the error state reloads the current song rather than resuming.
            if (playerModel.CurrentPlayer.State == PlayerState.Error)
            {
                playerModel.ReloadCurrentSong();
            }
            else if (ShowReplay)
            {
                // ShowReplay is true only at the last song after playback ended with no repeat, so
                // playback restarts from the first song of the queue.
                if (songQueue.CurrentSong == songQueue.Songs[0])
                {
                    playerModel.CurrentPlayer.SeekTo(0);
                }
                else
                {
                    songQueue.CurrentSong = songQueue.Songs[0];
                }
            }
            else
            {
                // Player throws an exception if we call play when state equals ended.
                if (playerModel.CurrentPlayer.State == PlayerState.Ended)
                {
                    playerModel.CurrentPlayer.SeekTo(0);
                }
                else
                {
                    playerModel.CurrentPlayer.Play();
                }
            }
        }

        /// <summary>
        /// Should be called when state of player has changed
        /// </summary>
        /// <param name="playerState"></param>
        public void OnPlayerStateChanged(PlayerState playerState)
        {
            // The center control is updated for every state, before the queue-level handling
            // below.
            UpdateCenterControl();

            // When a song ends, RepeatOneSong restarts the same song. Otherwise OnNext advances,
            // wraps under RepeatAll, or stays put under None.
            if(playerState == PlayerState.Ended)
                if (playerModel.SongQueueRepeatState == PlayerModel.SongQueueRepeatType.RepeatOneSong)
                {
                    playerModel.CurrentPlayer.SeekTo(0);
                    UpdatePlayerControls();
                }
                else
                    OnNext();
            else
                UpdatePlayerControls();
        }

        /// <summary>
        /// Should be called when previous button was pressed
        /// </summary>
        public void OnPrevious()
        {
            // Same guard as OnNext: with no current song, only the buttons are refreshed.
            if (songQueue.CurrentSong is null)
            {
                UpdatePlayerControls();
                return;
            }

            int newIndex = GetIndexOfCurrentSong();
            // Within the first 3000 ms, Previous goes to the prior song; later, it restarts the
            // current one. For example, at 1200 ms on index 3 it moves to index 2, while at 4500
            // ms it seeks to 0.
            if (playerModel.CurrentPlayer.CurrentTime < BUFFER_MILLISECONDS_VIDEO_PLAYER_PREVIOUS_SONG)
            {
                switch(playerModel.SongQueueRepeatState)
                {
                    case PlayerModel.SongQueueRepeatType.None:
                        // Without repeat, the first song has no predecessor, so it is restarted.
                        if (newIndex == 0)
                        {
                            playerModel.CurrentPlayer.SeekTo(0);
                        }
                        else
                        {
                            songQueue.CurrentSong = songQueue.Songs[newIndex - 1];
                        }
                        break;

                    case PlayerModel.SongQueueRepeatType.RepeatAll:
                    case PlayerModel.SongQueueRepeatType.RepeatOneSong:

                        // Wraps backwards: index 0 in 4 songs goes to index 3. With a single song,
                        // toIndex equals newIndex, so the song is restarted. RepeatOneSong also
                        // moves between songs here.
                        int toIndex = newIndex == 0 ? songQueue.Songs.Count - 1 : newIndex - 1;

                        if(toIndex == newIndex)
                        {
                            playerModel.CurrentPlayer.SeekTo(0);
                        }
                        else
                        {
                            songQueue.CurrentSong = songQueue.Songs[toIndex];
                        }

                        break;
                }
            }
            else
            {
                playerModel.CurrentPlayer.SeekTo(0);
            }

            // The index or position may have changed, so all buttons are recomputed.
            UpdatePlayerControls();
        }

        /// <summary>
        /// Updates the state of buffer and play/pause buttons
        /// </summary>
        public void UpdateCenterControl()
        {
            // Loading, seeking and buffering replace both play and pause with the buffering
            // indicator.
            if (InBufferingState(playerModel.CurrentPlayer.State))
            {
                ShowBuffering = true;
                ShowPlay = false;
                ShowPause = false;
                return;
            }

            // The CurrentSong property can be null if the queue is empty, or if the player is in
            // the DVD error state. We only want to show the player controls if we have at least
            // one song.
            int currentIndex = GetIndexOfCurrentSong();
            // No current song in the queue, so the whole center area is hidden.
            if (currentIndex < 0)
            {
                ShowBuffering = false;
                ShowPause = false;
                ShowPlay = false;
            }
            else
            {
                ShowBuffering = false;
                // Exactly one of play and pause is shown: play while paused, pause otherwise.
                ShowPlay = playerModel.CurrentPlayer.IsPaused;
                ShowPause = !playerModel.CurrentPlayer.IsPaused;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the property binding created in the constructor.
                playerModelBinding.Dispose();
            }

            base.Dispose(disposing);
        }

        private static bool InBufferingState(PlayerState state)
        {
            return (state == PlayerState.Loading) ||
                   (state == PlayerState.Seeking) ||
                   (state == PlayerState.Buffering);
        }

        private int GetIndexOfCurrentSong()
        {
            // Callers treat -1 as "the current song is not in the queue", which includes a null
            // CurrentSong.
            return songQueue.Songs.IndexOf(songQueue.CurrentSong);
        }

        private bool IsEndOfQueue()
        {
            // True when the current song is the last one in Songs; callers use it only after
            // confirming the index is not negative.
            return songQueue.Songs.LastOrDefault() == songQueue.CurrentSong;
        }

        private void UpdatePlayerControls()
        {
            int newIndex = GetIndexOfCurrentSong();
            // Without a current song in the queue, every button is hidden, including favorite.
            if (newIndex < 0)
            {
                ShowPrevious = false;
                ShowNext = false;
                ShowBuffering = false; ;
                ShowPause = false;
                ShowPlay = false;
                ShowReplay = false;
                ShowFavorite = false;
            }
            else
            {
                ShowFavorite = true;
                switch (playerModel.SongQueueRepeatState)
                {
                    case PlayerModel.SongQueueRepeatType.None:

                        // Without repeat, in the first 3000 ms Previous needs an earlier song;
                        // after that Previous restarts the song, so it is always shown.
                        if (playerModel.CurrentPlayer.CurrentTime < BUFFER_MILLISECONDS_VIDEO_PLAYER_PREVIOUS_SONG)
                        {
                            ShowPrevious = newIndex > 0;
                        }
                        else
                        {
                            ShowPrevious = true;
                        }

                        // Shown only if a later song exists; for example, index 4 of 5 gives 5 <
                        // 5, which is false.
                        ShowNext = newIndex + 1 < songQueue.Songs.Count;
                        // Replay appears only on the last song once playback has ended.
                        ShowReplay = IsEndOfQueue() && playerModel.CurrentPlayer.State == PlayerState.Ended;
                        break;

                    case PlayerModel.SongQueueRepeatType.RepeatAll:
                    case PlayerModel.SongQueueRepeatType.RepeatOneSong:

                        // With repeat on and more than one song, wrapping makes both directions
                        // always available.
                        if (songQueue.Songs.Count > 1)
                        {
                            ShowPrevious = true;
                            ShowNext = true;
                        }
                        else // only one song is in list
                        {
                            // With one song, Previous can only restart it, which it does past 3000
                            // ms, and Next has no other song to go to.
                            ShowPrevious = playerModel.CurrentPlayer.CurrentTime >= BUFFER_MILLISECONDS_VIDEO_PLAYER_PREVIOUS_SONG;
                            ShowNext = false;
                        }

                        // Replay is never shown under repeat, because playback wraps instead of
                        // stopping at the end.
                        ShowReplay = false;
                        break;
                }
            }
        }
    }
}
