/*
 * Drives a DLNA renderer obtained from the player manager and reports it through the app's player
 * interface. The constructor attaches to the manager's current device player and reattaches
 * whenever the manager announces a new one, moving the position, duration and state handlers over;
 * Dispose detaches them. Device callbacks are posted to the UI thread before any property is
 * raised or any state is set. Times are read live from the device player and turned from whole
 * seconds into milliseconds, and seeks go back by integer division, so anything under a second is
 * dropped.
 */
using System.ComponentModel;
using Communication.Galaxie.Model;
using SyviRen.Core.Cast;
using SyviRen.Core.Logging.Play;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using DlnaPlayerState = VeldaVo.Control.PlayerState;

namespace SyviRen.Core.Player
{
    /// <summary>
    /// Plays a song's video on the DLNA device the manager is connected to; the device's
    /// position (in seconds) and state become this player's times (in milliseconds) and state.
    /// A video the device plays to its end is logged as a full play.
    /// </summary>
    public class DLNAPlayer : NotifyProperty, IPlayer
    {
        private const string VIDEO_MIME_TYPE = "video/mp4";

        private readonly IDeviceId deviceId;
        private readonly IDLNAPlayerManager dlnaPlayerManager;
        private readonly ILogPlaySystem logPlaySystem;
        private readonly IUIThreadQueue uiThread;
        /// <summary>
        /// The device player whose events are handled; while it is null, commands do nothing and
        /// both times read 0.
        /// </summary>
        private VeldaVo.Control.Player devicePlayer;
        private KaraokePlayInfo playInfo;
        private PlayerState state = PlayerState.Empty;

        public DLNAPlayer(IDLNAPlayerManager dlnaPlayerManager, ILogPlaySystem logPlaySystem, IDeviceId deviceId, IUIThreadQueue uiThread)
        {
            this.dlnaPlayerManager = dlnaPlayerManager;
            this.logPlaySystem = logPlaySystem;
            this.deviceId = deviceId;
            this.uiThread = uiThread;
            dlnaPlayerManager.PropertyChanged += OnManagerPropertyChanged;
            AttachTo(dlnaPlayerManager.CurrentPlayer);
        }

        /// <summary>
        /// BufferedTime equals CurrentTime, as no buffered position is read from the device.
        /// </summary>
        public long BufferedTime => CurrentTime;

        public CastingType CastingType => CastingType.DLNA;

        /// <summary>
        /// A position of 42 reads as 42000 ms; the 1000L factor makes the product a long.
        /// </summary>
        public long CurrentTime => (devicePlayer?.Position ?? 0) * 1000L;

        public bool IsPaused => state != PlayerState.Playing && state != PlayerState.Buffering;

        public PlayerState State
        {
            get => state;
            private set
            {
                if (value == state)
                {
                    return;
                }

                state = value;
                NotifyPropertyChanged(nameof(State));
                NotifyPropertyChanged(nameof(IsPaused));
            }
        }

        public long TotalTime => (devicePlayer?.Duration ?? 0) * 1000L;

        public string Url => playInfo?.PlayLink;

        /// <summary>
        /// Callers get no task from this async void method, so the outcome of the load shows only
        /// through State.
        /// </summary>
        public async void LoadVideo(KaraokeSong karaokeSong, KaraokePlayInfo karaokePlayInfo, bool playWhenReady, long? startPosition = null)
        {
            playInfo = karaokePlayInfo;
            NotifyPropertyChanged(nameof(Url));
            // With no device attached or no link, the player goes to Empty and nothing is sent to
            // the device.
            if (devicePlayer == null || karaokePlayInfo?.PlayLink == null)
            {
                State = PlayerState.Empty;
                return;
            }

            State = PlayerState.Loading;
            try
            {
                // The song id and this device's id go along with the link; a missing name or song
                // id is sent as an empty string.
                await devicePlayer.Load(new VeldaVo.Control.MediaInfo
                {
                    Url = karaokePlayInfo.PlayLink,
                    Title = karaokeSong?.Name ?? string.Empty,
                    MimeType = VIDEO_MIME_TYPE,
                    MediaId = karaokePlayInfo.SongId ?? string.Empty,
                    SenderId = deviceId.GetId()
                });
            }
            catch (VeldaVo.Error.DLNAException)
            {
                // Media the device cannot load is the song's error, as on the other players.
                uiThread.Post(() => State = PlayerState.Error);
                return;
            }

            // No start position, or one under a second, skips the seek; 2500 ms seeks to second 2,
            // after the load and before play or pause.
            if (startPosition.HasValue && startPosition.Value > 0)
            {
                await devicePlayer.Seek((int)(startPosition.Value / 1000));
            }

            // A renderer starts what it loads, so a song loaded paused is paused there.
            if (playWhenReady)
            {
                await devicePlayer.Play();
            }
            else
            {
                await devicePlayer.Pause();
            }
        }

        public void OnAppPaused()
        {
            // The device keeps playing while the app is in the background.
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
            // Commands are dropped while no device is attached; their outcome arrives later
            // through the state handler.
            devicePlayer?.Pause();
        }

        public void Play()
        {
            devicePlayer?.Play();
        }

        public void Reset()
        {
            playInfo = null;
            // State goes to Empty at once instead of waiting for the device's next state report.
            devicePlayer?.Stop();
            State = PlayerState.Empty;
        }

        public void SeekTo(long millis)
        {
            // No Seeking state is set here; 2999 ms becomes second 2 because integer division
            // drops the remainder.
            devicePlayer?.Seek((int)(millis / 1000));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dlnaPlayerManager.PropertyChanged -= OnManagerPropertyChanged;
                // AttachTo(null) unhooks the device player's three handlers and leaves
                // devicePlayer null.
                AttachTo(null);
            }

            base.Dispose(disposing);
        }

        private void AttachTo(VeldaVo.Control.Player player)
        {
            // Handlers come off the old player first, so a replaced device can no longer change
            // this player.
            if (devicePlayer != null)
            {
                devicePlayer.OnPositionChanged -= OnPositionChanged;
                devicePlayer.OnDurationChanged -= OnDurationChanged;
                devicePlayer.OnPlayerStateChanged -= OnDevicePlayerStateChanged;
            }

            devicePlayer = player;
            if (devicePlayer != null)
            {
                devicePlayer.OnPositionChanged += OnPositionChanged;
                devicePlayer.OnDurationChanged += OnDurationChanged;
                devicePlayer.OnPlayerStateChanged += OnDevicePlayerStateChanged;
            }
        }

        private void OnDevicePlayerStateChanged(DlnaPlayerState deviceState)
        {
            // The mapping runs as a posted UI thread action, so State and its notifications change
            // there, in the order the events came.
            uiThread.Post(() =>
            {
                switch (deviceState)
                {
                    case DlnaPlayerState.Playing:
                        State = PlayerState.Playing;
                        break;
                    case DlnaPlayerState.Paused:
                        State = PlayerState.Paused;
                        break;
                    case DlnaPlayerState.Buffering:
                        State = PlayerState.Buffering;
                        break;
                    case DlnaPlayerState.Finished:
                        // A finished video logs a full play with the play info of the last load
                        // before State becomes Ended.
                        logPlaySystem.LogFullSong(playInfo);
                        State = PlayerState.Ended;
                        break;
                    default:
                        State = PlayerState.Empty;
                        break;
                }
            });
        }

        /// <summary>
        /// The value passed in is not used; TotalTime reads the device's duration again when it is
        /// asked for.
        /// </summary>
        private void OnDurationChanged(int duration)
        {
            uiThread.Post(() => NotifyPropertyChanged(nameof(TotalTime)));
        }

        private void OnManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the current player rewires the handlers; the manager's other
            // properties are ignored.
            if (e.PropertyName == nameof(IDLNAPlayerManager.CurrentPlayer))
            {
                AttachTo(dlnaPlayerManager.CurrentPlayer);
            }
        }

        /// <summary>
        /// As with the duration, listeners read CurrentTime again from the device player.
        /// </summary>
        private void OnPositionChanged(int position)
        {
            uiThread.Post(() => NotifyPropertyChanged(nameof(CurrentTime)));
        }
    }
}
