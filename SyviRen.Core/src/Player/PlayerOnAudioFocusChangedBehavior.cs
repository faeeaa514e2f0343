/*
 * Reacts to audio focus changes for whichever player is set in Player, and does nothing while
 * Player is null. A transient loss pauses only a player that is Playing and remembers it, and a
 * later gain resumes only in that case, so a song the user paused stays paused. A full loss pauses
 * and forgets, so the next gain doesn't resume. Dispose unsubscribes from the focus manager.
 */
using System;
using Cyrodor.Audio.Core.Session;

namespace SyviRen.Core.Player
{
    /// <summary>
    /// Pauses the current player when another app takes the audio focus, and resumes it when a
    /// transient loss that paused it ends.
    /// </summary>
    public class PlayerOnAudioFocusChangedBehavior : IDisposable
    {
        private readonly IAudioFocusManager audioFocusManager;
        /// <summary>
        /// True only between a transient loss that paused a playing player and the next gain or
        /// full loss.
        /// </summary>
        private bool pausedByTransientLoss;

        public PlayerOnAudioFocusChangedBehavior(IAudioFocusManager audioFocusManager)
        {
            this.audioFocusManager = audioFocusManager;
            this.audioFocusManager.AudioFocusChanged += OnAudioFocusChanged;
        }

        public IPlayer Player { get; set; }

        public void Dispose()
        {
            audioFocusManager.AudioFocusChanged -= OnAudioFocusChanged;
        }

        private void OnAudioFocusChanged(AudioFocusState state)
        {
            if (Player == null)
            {
                return;
            }

            switch (state)
            {
                case AudioFocusState.Gain:
                case AudioFocusState.GainTransient:
                    if (pausedByTransientLoss)
                    {
                        pausedByTransientLoss = false;
                        Player.Play();
                    }
                    break;
                case AudioFocusState.Loss:
                    pausedByTransientLoss = false;
                    Player.Pause();
                    break;
                case AudioFocusState.LossTransient:
                case AudioFocusState.LossTransientCanDuck:
                    if (Player.State == PlayerState.Playing)
                    {
                        pausedByTransientLoss = true;
                        Player.Pause();
                    }
                    break;
            }
        }
    }
}
