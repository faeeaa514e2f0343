/*
 * Declares the player contract. Callers load a song with its play info, control playback, and
 * report user seeks and app pause or resume. Time, state and casting are read through properties,
 * and the interface extends INotifyPropertyChanged for change notifications.
 */
using System;
using System.ComponentModel;
using Communication.Galaxie.Model;

namespace SyviRen.Core.Player
{
    public interface IPlayer : IDisposable, INotifyPropertyChanged
    {
        long BufferedTime { get; }

        CastingType CastingType { get; }

        long CurrentTime { get; }

        bool IsPaused { get; }

        PlayerState State { get; }

        long TotalTime { get; }

        string Url { get; }

        /// <summary>
        /// playWhenReady chooses whether playback starts once loaded; startPosition defaults to
        /// null when no starting point is given.
        /// </summary>
        void LoadVideo(KaraokeSong karaokeSong, KaraokePlayInfo karaokePlayInfo, bool playWhenReady, long? startPosition = null);
        void OnAppPaused();
        void OnAppResumed();
        void OnUserSeekEnd();
        void OnUserSeekStart();
        void Pause();
        void Play();
        void SeekTo(long millis);

        void Reset();
    }
}
