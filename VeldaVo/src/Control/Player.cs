/*
 * Controls playback on one connected device through its media player and media control
 * capabilities, and mirrors the remote state into Position, Duration, MediaInfo and PlayerState,
 * raising a change event for each. Every public command creates a TaskCompletionSource that a
 * listener completes from the SDK's reply. While playback is active, a 500 ms timer polls media
 * data and play state, and the replies pass through OnMediaDataReceived and OnPlayStatusReceived,
 * which update the properties and decide when polling stops. Reset clears all mirrored state and
 * stops the timer; construction, Load and Play restart it. Events may be raised on timer or SDK
 * callback threads.
 */
using System;
using System.Timers;
using System.Threading.Tasks;
using System.Threading;

using Com.Connectsdk.Core;
using Com.Connectsdk.Service.Capability;
using Com.Connectsdk.Service.Capability.Listeners;
using Com.Connectsdk.Service.Command;
using Com.Connectsdk.Service.Sessions;
using Java.Lang;
using Com.Connectsdk.Device;
using Android.Runtime;
using Java.Util;
using Debug = System.Diagnostics.Debug;

using VeldaVo.Error;

namespace VeldaVo.Control
{
    /// <summary>
    /// The caller-facing playback state. OnPlayStatusChanged maps each SDK play status onto one of
    /// these values.
    /// </summary>
    public enum PlayerState
    {
        Unknown,
        Idle,
        Playing,
        Paused,
        Buffering,
        Finished
    };

    public class Player : Java.Lang.Object
    {
        /// <summary>
        /// The listener of the latest Load. A newer Load closes it, which cancels the older load's
        /// task.
        /// </summary>
        Player.LoadListener currentLoadListener;
        System.Timers.Timer updateTimer = null;
        readonly IMediaPlayer mediaPlayer;
        readonly IMediaControl mediaControl;
        Com.Connectsdk.Core.MediaInfo currentMediaInfo;

        readonly MediaDataListener mediaDataListener;
        readonly PlayStateListener playStateListener;
        /// <summary>
        /// The last status received by polling, so OnPlayStatusReceived raises a change only when
        /// the status differs. Load and Reset set it to Unknown, so the next poll always reports.
        /// </summary>
        MediaControlPlayStateStatus lastPlayStateStatus;

        /// <summary>
        /// Position and Duration are whole seconds, converted from the millisecond values the SDK
        /// returns.
        /// </summary>
        public int Position { get; private set; }

        public int Duration { get; private set; }

        public PlayerState PlayerState { get; private set; }

        public MediaInfo MediaInfo { get; private set; }

        public bool IsPlaying { get; private set; }

        public event Action<int> OnPositionChanged = (e) => { };
        public event Action<int> OnDurationChanged = (e) => { };
        public event Action<MediaInfo> OnMediaInfoChanged = (e) => { };
        public event Action<PlayerState> OnPlayerStateChanged = (e) => { };

        /// <summary>
        /// Polling starts at once, so state from media already playing on the device is picked up
        /// without a Load.
        /// </summary>
        internal Player(ConnectableDevice device)
        {
            mediaPlayer = device.GetCapability(Class.FromType(typeof(IMediaPlayer))) as IMediaPlayer;
            mediaControl = device.GetCapability(Class.FromType(typeof(IMediaControl))) as IMediaControl;
            mediaDataListener = new MediaDataListener()
            {
                OnMediaDataAction = OnMediaDataReceived
            };
            playStateListener = new PlayStateListener()
            {
                OnPlayStateAction = OnPlayStatusReceived
            };

            StartTimer();
        }

        /// <summary>
        /// With stopMedia set, the device is told to stop without waiting for its reply. In either
        /// case, local state is reset to Idle.
        /// </summary>
        public void Close(bool stopMedia)
        {
            PlatformClose(stopMedia);
        }

        /// <summary>
        /// The returned task completes when the device acknowledges the command, and faults with
        /// DLNAException on an SDK error.
        /// </summary>
        public Task Play()
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            PlatformPlay(tcs);
            return tcs.Task;
        }

        public Task Pause()
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            PlatformPause(tcs);
            return tcs.Task;
        }

        public Task Stop()
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            PlatformStop(tcs);
            return tcs.Task;
        }

        /// <summary>
        /// Resets local state to Idle without sending any command to the device.
        /// </summary>
        public void Idle()
        {
            PlatformIdle();
        }

        /// <summary>
        /// The position is in seconds, and the task ends when the device replies to the seek.
        /// </summary>
        public Task Seek(int position)
        {
            var tcs = new TaskCompletionSource<bool>();
            PlatformSeek(position, tcs);
            return tcs.Task;
        }

        public Task Load(MediaInfo info)
        {
            var tcs = new TaskCompletionSource<bool>();
            PlatformLoad(info, tcs);
            return tcs.Task;
        }

        /// <summary>
        /// Uses h:mm:ss above one hour and mm:ss otherwise: 125 gives "02:05" and 3700 gives
        /// "1:01:40".
        /// </summary>
        public static string FormatTime(int seconds)
        {
            var time = TimeSpan.FromSeconds(seconds);
            if (time.TotalHours > 1) {
                return time.ToString(@"h\:mm\:ss");
            } else {
                return time.ToString(@"mm\:ss");
            }
        }

        /// <summary>
        /// The event fires only on an actual change, so repeated polls of the same value raise
        /// nothing.
        /// </summary>
        private void UpdatePosition(int position)
        {
            if (position != Position)
            {
                Position = position;
                OnPositionChanged(position);
            }
        }

        private void UpdateDuration(int duration)
        {
            if (duration != Duration)
            {
                Duration = duration;
                OnDurationChanged(duration);
            }
        }

        #region Platform implementation

        /// <summary>
        /// Forwards a successful media-data poll to the Player. Poll errors are dropped, leaving
        /// state unchanged until the next tick.
        /// </summary>
        sealed class MediaDataListener : Java.Lang.Object, IMediaControlMediaDataListener
        {
            public Action<MediaControlMediaData> OnMediaDataAction;

            public void OnError(ServiceCommandError error)
            {
            }

            public void OnSuccess(MediaControlMediaData mediaData)
            {
                OnMediaDataAction?.Invoke(mediaData);
            }
        }

        sealed class PlayStateListener : Java.Lang.Object, IMediaControlPlayStateListener
        {
            public Action<MediaControlPlayStateStatus> OnPlayStateAction;

            public void OnError(ServiceCommandError error)
            {
            }

            public void OnSuccess(MediaControlPlayStateStatus playStateStatus)
            {
                OnPlayStateAction?.Invoke(playStateStatus);
            }
        }

        /// <summary>
        /// Turns one SDK command reply into completion of a TaskCompletionSource: success sets
        /// true, and an error sets a DLNAException.
        /// </summary>
        class CommandListener : Java.Lang.Object, IResponseListener
        {
            TaskCompletionSource<bool> completionSource;

            public CommandListener(TaskCompletionSource<bool> tcs)
            {
                completionSource = tcs;
            }

            public void OnError(ServiceCommandError error)
            {
                completionSource.TrySetException(DLNAException.FromServiceCommandError( error));
            }

            public void OnSuccess(Java.Lang.Object data)
            {
                completionSource.TrySetResult(true);
            }
        }

        /// <summary>
        /// Bridges a PlayMedia launch to a task. Close cancels the task, so a superseded load
        /// finishes as cancelled.
        /// </summary>
        public class LoadListener : Java.Lang.Object, IMediaPlayerLaunchListener
        {
            public TaskCompletionSource<LaunchSession> CompletionSource { get; } = new TaskCompletionSource<LaunchSession>();

            public void Close()
            {
                CompletionSource.TrySetCanceled();
            }

            public void OnError(ServiceCommandError error)
            {
                // An error with code 499 is surfaced as a cancellation rather than a failure.
                if (error.Code == 499)
                {
                    CompletionSource.TrySetCanceled();
                    return;
                }
                CompletionSource.TrySetException(DLNAException.FromServiceCommandError(error));
            }

            public void OnSuccess(MediaPlayerMediaLaunchObject mediaLaunchObject)
            {
                // A null launch object still counts as success, with a null session.
                CompletionSource.TrySetResult(mediaLaunchObject?.LaunchSession);
            }
        }

        void PlatformClose(bool stopMedia)
        {
            if (stopMedia)
            {
                mediaControl.Stop(null);
            }
            Reset();
            OnPlayStatusChanged(MediaControlPlayStateStatus.Idle);
        }

        async void PlatformPlay(TaskCompletionSource<bool> commandTCS)
        {
            // The listener completes commandTCS, which is the caller's task. Awaiting it here only
            // decides whether to restart polling.
            mediaControl.Play(new CommandListener(commandTCS));

            try
            {
                await commandTCS.Task.ConfigureAwait(false);
                StartTimer();
            }
            catch (System.Exception)
            {
                // The failure is already in the caller's task, so nothing else is done here.
                return;
            }
        }

        void PlatformPause(TaskCompletionSource<bool> commandTCS)
        {
            mediaControl.Pause( new CommandListener(commandTCS));
        }

        void PlatformStop(TaskCompletionSource<bool> commandTCS)
        {
            // Local state goes to Idle before the stop command is sent, so it does not wait for or
            // depend on the device's reply.
            Reset();
            OnPlayStatusChanged(MediaControlPlayStateStatus.Idle);
            mediaControl.Stop( new CommandListener(commandTCS));
        }

        void PlatformIdle()
        {
            Reset();
            OnPlayStatusChanged(MediaControlPlayStateStatus.Idle);
        }

        async void PlatformSeek(int position, TaskCompletionSource<bool> commandTCS)
        {
            // The new position is shown right away, before the device confirms. The SDK takes
            // milliseconds, so 30 seconds is sent as 30000.
            UpdatePosition(position);

            // A separate task is awaited so its outcome can be copied into commandTCS, with the
            // DLNAException passed through unchanged.
            var tcs = new TaskCompletionSource<bool>();
            mediaControl.Seek(position * 1000, new CommandListener(tcs));
            try
            {
                await tcs.Task.ConfigureAwait(false);
                commandTCS.TrySetResult(true);
            }
            catch (System.Exception ex)
            {
                commandTCS.TrySetException(ex);
            }
        }

        async void PlatformLoad(MediaInfo info, TaskCompletionSource<bool> commandTCS)
        {
            // Clearing currentMediaInfo stops OnMediaInfoReceived from treating an empty poll
            // during loading as the end of the previous media.
            currentMediaInfo = null;

            lastPlayStateStatus = MediaControlPlayStateStatus.Unknown;

            // Cancels any earlier load that is still waiting, so that Load's task ends as
            // cancelled.
            currentLoadListener?.Close();

            var listener = new LoadListener();
            currentLoadListener = listener;

            var mediaInfoBuilder = new Com.Connectsdk.Core.MediaInfo.Builder(info.Url, info.MimeType)
                .SetDescription(info.Description)
                .SetTitle(info.Title)
                .SetMediaId(info.MediaId)
                .SetSenderId(info.SenderId);

            mediaPlayer.PlayMedia(mediaInfoBuilder.Build(), false, listener);

            try
            {
                // A cancelled listener task throws OperationCanceledException. It is caught below
                // to cancel the caller's task instead of faulting it.
                await listener.CompletionSource.Task.ConfigureAwait(false);
                StartTimer();
                commandTCS.TrySetResult(true);
            }
            catch (OperationCanceledException)
            {
                commandTCS.TrySetCanceled();
            }
            catch (System.Exception ex)
            {
                commandTCS.TrySetException(ex);
            }
        }

        void OnMediaDataReceived(MediaControlMediaData mediaData)
        {
            if (mediaData == null)
            {
                return;
            }
            // Millisecond values are integer-divided into seconds, so 65400 ms becomes 65.
            var position = Convert.ToInt32(mediaData.Position) / 1000;
            var duration = Convert.ToInt32(mediaData.Duration) / 1000;
            // If the media has ended, OnMediaInfoReceived has already reset state and these values
            // are discarded.
            if (!OnMediaInfoReceived(mediaData.MediaInfo))
            {
                return;
            }

            // These are stored after the check, so OnMediaInfoReceived judges completion from the
            // previous poll's numbers.
            lastPosition = position;
            lastDuration = duration;
            UpdatePosition(position);
            UpdateDuration(duration);
        }

        bool OnMediaInfoReceived(Com.Connectsdk.Core.MediaInfo dlnaMediaInfo)
        {
            // Info with no MediaId is treated as no media at all.
            if (string.IsNullOrEmpty(dlnaMediaInfo?.MediaId))
            {
                dlnaMediaInfo = null;
            }

            // Known media is now gone. It counts as Finished if the last poll had under 2 seconds
            // left (duration 300, position 299), and as Idle otherwise (position 150).
            if (dlnaMediaInfo == null && currentMediaInfo != null)
            {
                if (lastDuration > 0 && lastDuration - lastPosition < 2)
                {
                    OnPlayStatusChanged(MediaControlPlayStateStatus.Finished);
                }
                else
                {
                    OnPlayStatusChanged(MediaControlPlayStateStatus.Idle);
                }
                // Reset runs after the state event, so listeners see Finished or Idle before
                // position, duration and media info go to zero and null.
                Reset();
                return false;
            }
            currentMediaInfo = dlnaMediaInfo;

            if (dlnaMediaInfo != null)
            {
                var newMediaInfo = new Control.MediaInfo()
                {
                    Title = dlnaMediaInfo.Title,
                    Description = dlnaMediaInfo.Description,
                    MediaId = dlnaMediaInfo.MediaId,
                    SenderId = dlnaMediaInfo.SenderId,
                };
                MediaInfo = newMediaInfo;
                OnMediaInfoChanged(newMediaInfo);
            }
            else
            {
                MediaInfo = null;
                OnMediaInfoChanged(null);
            }

            return true;
        }

        /// <summary>
        /// Replaces any running timer so that only one polls at a time. The 500 ms ticks repeat
        /// until StopTimer runs.
        /// </summary>
        void StartTimer()
        {
            StopTimer();
            updateTimer = new System.Timers.Timer(500);
            updateTimer.Elapsed += OnUpdateTimer;
            updateTimer.AutoReset = true;
            updateTimer.Enabled = true;
            updateTimer.Start();
        }

        void StopTimer()
        {
            if (updateTimer != null)
            {
                updateTimer.Stop();
                updateTimer.Dispose();
                updateTimer = null;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Each tick issues both queries without waiting for earlier
        /// replies.
        /// </summary>
        void OnUpdateTimer(object sender, ElapsedEventArgs e)
        {
            GetMediaData();
            GetPlayState();
        }

        void GetMediaData()
        {
            mediaControl.GetMediaData( mediaDataListener);
        }

        void GetPlayState()
        {
            mediaControl.GetPlayState( playStateListener);
        }

        /// <summary>
        /// Returns every mirrored value to its empty state and stops polling, raising position,
        /// duration and media-info events as needed. It does not change PlayerState.
        /// </summary>
        void Reset()
        {
            lastPlayStateStatus = MediaControlPlayStateStatus.Unknown;
            lastPosition = 0;
            lastDuration = 0;
            StopTimer();
            UpdatePosition(0);
            UpdateDuration(0);
            MediaInfo = null;
            OnMediaInfoChanged(null);
        }

        /// <summary>
        /// The last polled position and duration in seconds, read by OnMediaInfoReceived to tell a
        /// finished item from a stopped one.
        /// </summary>
        long lastPosition;
        long lastDuration;
        void OnPlayStatusReceived(MediaControlPlayStateStatus status)
        {
            // Polling continues while Playing, Buffering or Finished; other states wait for Play or
            // Load to restart it.
            if (status != MediaControlPlayStateStatus.Playing
                && status != MediaControlPlayStateStatus.Buffering
                && status != MediaControlPlayStateStatus.Finished)
            {
                StopTimer();
            }

            // A Finished status from polling is not forwarded. The Finished state comes instead
            // from the media info disappearing near the end.
            if (status == MediaControlPlayStateStatus.Finished)
            {
                return;
            }

            if (lastPlayStateStatus != status)
            {
                lastPlayStateStatus = status;
                OnPlayStatusChanged(status);
            }
        }

        /// <summary>
        /// Sets PlayerState and IsPlaying from the SDK status, counting Buffering as playing. It
        /// always raises OnPlayerStateChanged, even when the state is unchanged.
        /// </summary>
        void OnPlayStatusChanged(MediaControlPlayStateStatus status)
        {
            if (status == MediaControlPlayStateStatus.Playing)
            {
                PlayerState = PlayerState.Playing;
                IsPlaying = true;
            }
            else if (status == MediaControlPlayStateStatus.Paused)
            {
                PlayerState = PlayerState.Paused;
                IsPlaying = false;
            }
            else if (status == MediaControlPlayStateStatus.Finished)
            {
                PlayerState = PlayerState.Finished;
                IsPlaying = false;
            }
            else if (status == MediaControlPlayStateStatus.Idle)
            {
                PlayerState = PlayerState.Idle;
                IsPlaying = false;
            }
            else if (status == MediaControlPlayStateStatus.Buffering)
            {
                PlayerState = PlayerState.Buffering;
                IsPlaying = true;
            }
            else if (status == MediaControlPlayStateStatus.Unknown)
            {
                PlayerState = PlayerState.Unknown;
                IsPlaying = false;
            }
            OnPlayerStateChanged(PlayerState);
        }
        #endregion
    }
}
