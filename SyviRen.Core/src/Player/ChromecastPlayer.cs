/*
 * Drives a cast receiver through the cast context and reports it through the player interface that
 * the app uses for every output. LoadVideo builds the media description and sends it with autoplay
 * and a start position, while play, pause, seek and stop are passed straight on. The context's
 * progress and status events, subscribed in the constructor and removed in Dispose, are the only
 * source of CurrentTime and TotalTime and of most State changes. State is set locally only on
 * load, seek and reset.
 */
using Communication.Galaxie.Model;
using SyviRen.Core.Logging.Play;
using Cyrodor.Chromecast.Context;
using Cyrodor.Chromecast.Core.API.Model;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Player
{
    /// <summary>
    /// Plays a song's video on the Chromecast the cast context is connected to; the receiver's
    /// progress and status become this player's times and state. A video the receiver plays to
    /// its end is logged as a full play.
    /// </summary>
    public class ChromecastPlayer : NotifyProperty, IPlayer
    {
        private const string VIDEO_CONTENT_TYPE = "video/mp4";

        private readonly IChromecastContext chromecastContext;
        private readonly ILogPlaySystem logPlaySystem;
        private long currentTime;
        private KaraokePlayInfo playInfo;
        private PlayerState state = PlayerState.Empty;
        private long totalTime;

        public ChromecastPlayer(IChromecastContext chromecastContext, ILogPlaySystem logPlaySystem)
        {
            this.chromecastContext = chromecastContext;
            this.logPlaySystem = logPlaySystem;
            chromecastContext.MediaProgressUpdated += OnMediaProgressUpdated;
            chromecastContext.MediaStatusUpdated += OnMediaStatusUpdated;
        }

        /// <summary>
        /// BufferedTime reports the same value as CurrentTime, as the progress event carries no
        /// buffered position.
        /// </summary>
        public long BufferedTime => currentTime;

        public CastingType CastingType => CastingType.Chromecast;

        public long CurrentTime => currentTime;

        /// <summary>
        /// Every state but Playing and Buffering reads as paused, so Loading, Seeking, Ended, Error
        /// and Empty all do.
        /// </summary>
        public bool IsPaused => state != PlayerState.Playing && state != PlayerState.Buffering;

        public PlayerState State
        {
            get => state;
            private set
            {
                // An equal value raises nothing, so repeated status reports with the same state
                // don't notify listeners again; IsPaused is raised with State because it derives
                // from it.
                if (value == state)
                {
                    return;
                }

                state = value;
                NotifyPropertyChanged(nameof(State));
                NotifyPropertyChanged(nameof(IsPaused));
            }
        }

        public long TotalTime => totalTime;

        public string Url => playInfo?.PlayLink;

        public void LoadVideo(KaraokeSong karaokeSong, KaraokePlayInfo karaokePlayInfo, bool playWhenReady, long? startPosition = null)
        {
            playInfo = karaokePlayInfo;
            // Url is raised before the null check, so listeners also see a link that was cleared.
            NotifyPropertyChanged(nameof(Url));
            // Without a link the player goes back to Empty and the receiver is not asked to load
            // anything.
            if (karaokePlayInfo?.PlayLink == null)
            {
                State = PlayerState.Empty;
                return;
            }

            // The link is sent as a buffered mp4 stream with the song's name and artist, each null
            // when no song is given.
            var media = new GenericMediaData(karaokePlayInfo.PlayLink, VIDEO_CONTENT_TYPE, StreamType.Buffered)
            {
                Title = karaokeSong?.Name,
                Artist = karaokeSong?.ArtistDisplay
            };
            State = PlayerState.Loading;
            // A missing start position starts at 0; AutoPlay decides whether the receiver plays
            // once loaded or waits for Play.
            chromecastContext.LoadMedia(media, new LoadMediaOptions { AutoPlay = playWhenReady, PlayPosition = startPosition ?? 0 });
        }

        public void OnAppPaused()
        {
            // The receiver keeps playing while the app is in the background.
        }

        public void OnAppResumed()
        {
        }

        public void OnUserSeekEnd()
        {
        }

        public void OnUserSeekStart()
        {
        }

        public void Pause()
        {
            chromecastContext.Pause();
        }

        public void Play()
        {
            chromecastContext.Play();
        }

        public void Reset()
        {
            playInfo = null;
            // State goes to Empty here at once, without waiting for the receiver's status report.
            chromecastContext.Stop();
            State = PlayerState.Empty;
        }

        public void SeekTo(long millis)
        {
            // Seeking holds until the receiver's next status report sets another state.
            State = PlayerState.Seeking;
            chromecastContext.SeekTo(millis);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                chromecastContext.MediaProgressUpdated -= OnMediaProgressUpdated;
                chromecastContext.MediaStatusUpdated -= OnMediaStatusUpdated;
            }

            base.Dispose(disposing);
        }

        private void OnMediaProgressUpdated(long progress, long duration)
        {
            currentTime = progress;
            NotifyPropertyChanged(nameof(CurrentTime));
            // TotalTime is raised only when the duration differs, while CurrentTime is raised on
            // every progress event.
            if (duration != totalTime)
            {
                totalTime = duration;
                NotifyPropertyChanged(nameof(TotalTime));
            }
        }

        private void OnMediaStatusUpdated(IMediaStatusInfo status)
        {
            if (status == null)
            {
                return;
            }

            // Receiver states map one to one, Idle is split by its reason, and any other state
            // gives Empty.
            switch (status.ChromecastPlayerState)
            {
                case ChromecastPlayerState.Playing:
                    State = PlayerState.Playing;
                    break;
                case ChromecastPlayerState.Paused:
                    State = PlayerState.Paused;
                    break;
                case ChromecastPlayerState.Buffering:
                    State = PlayerState.Buffering;
                    break;
                case ChromecastPlayerState.Loading:
                    State = PlayerState.Loading;
                    break;
                case ChromecastPlayerState.Idle:
                    OnIdle(status.PlayerIdleReason);
                    break;
                default:
                    State = PlayerState.Empty;
                    break;
            }
        }

        private void OnIdle(PlayerIdleReason reason)
        {
            switch (reason)
            {
                case PlayerIdleReason.IdleReasonFinished:
                    // Only an idle reached by finishing logs a full play, with the play info of
                    // the last LoadVideo.
                    logPlaySystem.LogFullSong(playInfo);
                    State = PlayerState.Ended;
                    break;
                case PlayerIdleReason.IdleReasonError:
                    State = PlayerState.Error;
                    break;
                // Other idle reasons leave the player Empty.
                default:
                    State = PlayerState.Empty;
                    break;
            }
        }
    }
}
