using System;
using System.ComponentModel;
using Communication.Galaxie.Model;
using SyviRen.Core.Logging.Play;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using IVideoPlayer = Cyrodor.Video.Core.IVideoPlayer;
using VideoPlayerController = Cyrodor.Video.Core.VideoPlayerController;

namespace SyviRen.Core.Player
{
    /// <summary>
    /// Plays a song's video on the device through the video core's player. Property changes of
    /// that player are raised again here; while a video plays, CurrentTime and BufferedTime are
    /// raised every half second so the seek bar follows. Play logging is left to the player model,
    /// which follows the state.
    /// </summary>
    public class VideoPlayer : NotifyProperty, IPlayer
    {
        private const int TIME_REFRESH_MS = 500;

        private readonly IUIThreadQueue uiThread;
        private bool timeRefreshPosted;

        public VideoPlayer(IUIThreadQueue uiThread, ILogPlaySystem logPlaySystem)
            : this(uiThread, logPlaySystem, ServiceLocator.GetService<VideoPlayerController>())
        {
        }

        public VideoPlayer(IUIThreadQueue uiThread, ILogPlaySystem logPlaySystem, IVideoPlayer nativeVideoPlayer)
        {
            this.uiThread = uiThread;
            NativeVideoPlayer = nativeVideoPlayer;
            NativeVideoPlayer.PropertyChanged += OnNativePropertyChanged;
        }

        /// <summary>
        /// The video core's player, which the player screen shows.
        /// </summary>
        public IVideoPlayer NativeVideoPlayer { get; }

        public long BufferedTime => NativeVideoPlayer.DownloadCurrentTime;

        public CastingType CastingType => CastingType.None;

        public long CurrentTime => NativeVideoPlayer.CurrentTime;

        public bool IsPaused => NativeVideoPlayer.IsPaused;

        /// <summary>
        /// The video core's state under the same name.
        /// </summary>
        public PlayerState State => (PlayerState)Enum.Parse(typeof(PlayerState), NativeVideoPlayer.State.ToString());

        public long TotalTime => NativeVideoPlayer.TotalTime;

        public string Url => NativeVideoPlayer.Url;

        public void LoadVideo(KaraokeSong karaokeSong, KaraokePlayInfo karaokePlayInfo, bool playWhenReady, long? startPosition = null)
        {
            NativeVideoPlayer.LoadVideo(karaokePlayInfo?.PlayLink, playWhenReady, startPosition);
        }

        public void OnAppPaused()
        {
            // No picture is drawn while the app is in the background.
            NativeVideoPlayer.CanRenderOnScreen = false;
        }

        public void OnAppResumed()
        {
            NativeVideoPlayer.CanRenderOnScreen = true;
        }

        public void OnUserSeekEnd()
        {
            NativeVideoPlayer.SeekEnd();
        }

        public void OnUserSeekStart()
        {
            NativeVideoPlayer.SeekStart();
        }

        public void Pause()
        {
            NativeVideoPlayer.Pause();
        }

        public void Play()
        {
            NativeVideoPlayer.Play();
        }

        public void Reset()
        {
            NativeVideoPlayer.LoadVideo(null, false);
        }

        public void SeekTo(long millis)
        {
            NativeVideoPlayer.SeekTo(millis);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                NativeVideoPlayer.PropertyChanged -= OnNativePropertyChanged;
                uiThread.Cancel(RefreshTimes);
                timeRefreshPosted = false;
            }

            base.Dispose(disposing);
        }

        private void OnNativePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(e.PropertyName);

            if (e.PropertyName == nameof(IVideoPlayer.State) && State == PlayerState.Playing && !timeRefreshPosted)
            {
                timeRefreshPosted = true;
                uiThread.PostDelayed(RefreshTimes, TIME_REFRESH_MS);
            }
        }

        private void RefreshTimes()
        {
            timeRefreshPosted = false;
            if (IsDisposed)
            {
                return;
            }

            NotifyPropertyChanged(nameof(CurrentTime));
            NotifyPropertyChanged(nameof(BufferedTime));

            // The refresh stops once the video no longer plays; the next Playing state restarts it.
            if (State == PlayerState.Playing || State == PlayerState.Buffering)
            {
                timeRefreshPosted = true;
                uiThread.PostDelayed(RefreshTimes, TIME_REFRESH_MS);
            }
        }
    }
}
