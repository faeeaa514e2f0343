/*
 * Keeps a player state machine over a native video player. LoadVideo, Play, Pause and the seek
 * calls are forwarded to the native player and set State at once. The native player's callbacks,
 * received through the delegate registered in the constructor, then move State on as the asset
 * loads, buffers, plays, ends or fails. IsPaused records the wanted pause state, so a ready asset
 * lands in Paused or Playing. Every property change goes through Set, which raises PropertyChanged
 * only when the value actually differs.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Cyrodor.Video.Core
{
    /// <summary>
    /// <see cref="IVideoPlayer"/> over a platform <see cref="IVideoPlayerImp"/>: it drives the native
    /// player and turns its callbacks into <see cref="State"/> and <see cref="TotalTime"/> changes.
    /// </summary>
    public class VideoPlayerController : IVideoPlayer, IVideoPlayerStateChangeDelegate, IDisposable
    {
        private PlayerState state;
        private bool canRenderOnScreen = true;
        private bool isPaused = true;
        private long totalTime;
        private string url;

        public VideoPlayerController(IVideoPlayerImp nativePlayer)
        {
            NativePlayer = nativePlayer ?? throw new ArgumentNullException(nameof(nativePlayer));
            // Registers this object for the native callbacks; Dispose clears the registration
            // before disposing the native player.
            NativePlayer.StateChangeDelegate = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IVideoPlayerImp NativePlayer { get; private set; }

        public PlayerState State
        {
            get => state;
            set => Set(ref state, value);
        }

        public bool CanRenderOnScreen
        {
            get => canRenderOnScreen;
            set
            {
                canRenderOnScreen = value;
                // The null check covers the time after Dispose, when NativePlayer is null. This
                // setter bypasses Set, so it raises no PropertyChanged.
                NativePlayer?.EnableVideoRendering(value);
            }
        }

        public bool IsPaused
        {
            get => isPaused;
            private set => Set(ref isPaused, value);
        }

        public long TotalTime
        {
            get => totalTime;
            private set => Set(ref totalTime, value);
        }

        public string Url
        {
            get => url;
            private set => Set(ref url, value);
        }

        /// <summary>
        /// After Dispose these read as 0 or false instead of throwing.
        /// </summary>
        public long CurrentTime => NativePlayer?.CurrentTime ?? 0;

        public long DownloadCurrentTime => NativePlayer?.DownloadCurrentTime ?? 0;

        public bool IsExternalPlaybackActive => NativePlayer?.IsExternalPlaybackActive ?? false;

        public void LoadVideo(string videoUrl, bool playWhenReady, long? startPosition = null)
        {
            Url = videoUrl;
            TotalTime = 0;
            IsPaused = !playWhenReady;
            // A null url means unloading: State becomes Empty, the native player is still told to
            // load null, and the method returns before play, pause or seek.
            State = videoUrl == null ? PlayerState.Empty : PlayerState.Loading;

            NativePlayer.LoadUrlAsset(videoUrl);
            if (videoUrl == null)
            {
                return;
            }

            if (playWhenReady)
            {
                NativePlayer.Play();
            }
            else
            {
                NativePlayer.Pause();
            }

            if (startPosition.HasValue)
            {
                NativePlayer.SeekTo(startPosition.Value);
            }
        }

        public void Play()
        {
            IsPaused = false;
            NativePlayer.Play();
            // Only a settled Paused state becomes Playing here. During Loading or Buffering, State
            // is left for OnAssetReady or the play-rate callback to settle.
            if (State == PlayerState.Paused)
            {
                State = PlayerState.Playing;
            }
        }

        public void Pause()
        {
            IsPaused = true;
            NativePlayer.Pause();
            if (State == PlayerState.Playing)
            {
                State = PlayerState.Paused;
            }
        }

        public void SeekTo(long miliseconds)
        {
            State = PlayerState.Seeking;
            NativePlayer.SeekTo(miliseconds);
        }

        public void SeekStart()
        {
            // SeekStart and SeekEnd bracket a drag. Pending native seeks are cancelled, and
            // SeekEnd marks SeekCompleted only if nothing moved State away from Seeking in the
            // meantime.
            NativePlayer.CancelPendingSeeks();
            State = PlayerState.Seeking;
        }

        public void SeekEnd()
        {
            if (State == PlayerState.Seeking)
            {
                State = PlayerState.SeekCompleted;
            }
        }

        public void Dispose()
        {
            if (NativePlayer != null)
            {
                NativePlayer.StateChangeDelegate = null;
                NativePlayer.Dispose();
                NativePlayer = null;
            }
        }

        void IVideoPlayerStateChangeDelegate.OnAssetReady()
        {
            State = IsPaused ? PlayerState.Paused : PlayerState.Playing;
        }

        void IVideoPlayerStateChangeDelegate.OnAssetBuffering()
        {
            State = PlayerState.Buffering;
        }

        void IVideoPlayerStateChangeDelegate.OnAssetError()
        {
            State = PlayerState.Error;
        }

        void IVideoPlayerStateChangeDelegate.OnAssetDurationChange(long duration)
        {
            TotalTime = duration;
        }

        void IVideoPlayerStateChangeDelegate.OnAssetPlayrateChange(float playrate)
        {
            // A play rate of 0 means paused. State follows only when it is already Playing or
            // Paused, so a rate change during loading, seeking or buffering does not cut that
            // state short.
            IsPaused = playrate == 0;
            if (State == PlayerState.Playing || State == PlayerState.Paused)
            {
                State = IsPaused ? PlayerState.Paused : PlayerState.Playing;
            }
        }

        void IVideoPlayerStateChangeDelegate.OnAssetEnded()
        {
            State = PlayerState.Ended;
        }

        void IVideoPlayerStateChangeDelegate.OnAssetCleared()
        {
            TotalTime = 0;
            State = PlayerState.Empty;
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!Equals(field, value))
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
