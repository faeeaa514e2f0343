using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Media;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Extractor;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;
using Com.Google.Android.Exoplayer2.Util;
using Java.Lang;
using Math = System.Math;
using Uri = Android.Net.Uri;
using Cyrodor.Audio.Core.Media;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;
using Object = Java.Lang.Object;

namespace Cyrodor.Audio.Android.Media
{
    /// <summary>
    ///     Controller class for audio playback.
    /// </summary>
    public class AudioPlayerAndroid : Object, IAudioPlayer, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        ///     The time in millis between updates of Position and Duration.
        /// </summary>
        public const long UPDATE_INTERVAL_MILLIS = 250L;

        /// <summary>
        ///     The AudioManager
        /// </summary>
        readonly AudioManager audioManager;

        /// <summary>
        ///     The collection of songs waiting to be played.
        /// </summary>
        readonly List<PlayableItem> playerQueue = new List<PlayableItem>();

        /// <summary>
        ///     The thread queue used to post the update timer.
        /// </summary>
        readonly IUIThreadQueue threads;

        DefaultBandwidthMeter bandwidthMeter;

        /// <summary>
        ///     Current buffering amount for the current track.
        /// </summary>
        TimeSpan buffer;

        /// <summary>
        ///     Current duration of the current track.
        /// </summary>
        TimeSpan currentDuration;

        /// <summary>
        ///     Current playback time of the current track.
        /// </summary>
        TimeSpan currentTime;

        DefaultHttpDataSourceFactory dataSourceFactory;

        /// <summary>
        ///     Exo player class.
        /// </summary>
        SimpleExoPlayer exoPlayer;

        ExoPlayerListener exoPlayerListener;

        DefaultExtractorsFactory extractorsFactory;

        /// <summary>
        ///     Checks if the player is buffering.
        /// </summary>
        bool isBuffering;

        /// <summary>
        ///     The media queue for the ExoPlayer.
        /// </summary>
        ConcatenatingMediaSource mediaQueue;

        /// <summary>
        ///     Check to see if the timer is running.
        /// </summary>
        bool timerIsRunning;

        /// <summary>
        ///     The current collection of songs ready to be played.
        /// </summary>
        public ImmutableList<PlayableItem> Queue { get; private set; } = ImmutableList<PlayableItem>.Empty;

        /// <summary>
        ///     The track ended event for the player.
        /// </summary>
        public event EventHandler<PlayableItem> Ended = (sender, e) => { };

        /// <summary>
        ///     The error event for the player.
        /// </summary>
        public event EventHandler<ErrorEvent> Error = (sender, e) => { };

        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="AudioPlayerAndroid" />
        ///     class.
        /// </summary>
        public AudioPlayerAndroid(AndroidApplicationContext applicationContext, IUIThreadQueue threads)
        {
            this.threads = threads;
            this.exoPlayer = new SimpleExoPlayer.Builder(applicationContext,
                                 new DefaultRenderersFactory(applicationContext)).SetTrackSelector(
                                                                                     new DefaultTrackSelector(
                                                                                         applicationContext)).Build();

            // Starts empty. Add appends one child source per audio item, and ExoPlayer plays them
            // back to back.
            this.mediaQueue = new ConcatenatingMediaSource(System.Array.Empty<IMediaSource>());

            this.exoPlayerListener = new ExoPlayerListener();
            this.exoPlayerListener.BufferingStateChanged += this.OnBufferingStateChanged;
            this.exoPlayerListener.TimelineChanged += this.OnTimelineChanged;
            this.exoPlayerListener.TrackEnded += this.OnTrackEnded;
            this.exoPlayerListener.PlayerError += this.OnPlayerError;

            this.exoPlayer.AddListener(this.exoPlayerListener);

            this.bandwidthMeter = new DefaultBandwidthMeter.Builder(applicationContext).Build();
            // This string is sent as the User-Agent on every HTTP request for the tracks.
            var userAgent = Util.GetUserAgent(Application.Context, "AudioPlayerAndroid");
            this.dataSourceFactory = new DefaultHttpDataSourceFactory(userAgent, this.bandwidthMeter);
            this.extractorsFactory = new DefaultExtractorsFactory();

            this.audioManager = (AudioManager)Application.Context.GetSystemService(Context.AudioService);
        }

        /// <summary>
        ///     Gets the system volume
        /// </summary>
        public float SystemVolume => this.GetSystemVolume();

        /// <summary>
        ///     Gets or sets the buffer.
        /// </summary>
        public TimeSpan Buffer
        {
            get => this.buffer;

            private set
            {
                if (this.buffer == value)
                {
                    return;
                }

                this.buffer = value;
                this.OnPropertyChanged(nameof(this.Buffer));
            }
        }

        /// <summary>
        ///     Gets or sets the current Duration
        /// </summary>
        public TimeSpan CurrentDuration
        {
            get => this.currentDuration;

            private set
            {
                if (this.currentDuration == value)
                {
                    return;
                }

                this.currentDuration = value;
                this.OnPropertyChanged(nameof(this.CurrentDuration));
            }
        }

        /// <summary>
        ///     Gets or sets the currentTime.
        /// </summary>
        public TimeSpan CurrentTime
        {
            get => this.currentTime;

            private set
            {
                if (this.currentTime == value)
                {
                    return;
                }

                this.currentTime = value;
                this.OnPropertyChanged(nameof(this.CurrentTime));
            }
        }

        /// <summary>
        ///     Gets or sets the isBuffering flag.
        /// </summary>
        public bool IsBuffering
        {
            get => this.isBuffering;

            private set
            {
                if (this.isBuffering == value)
                {
                    return;
                }

                this.isBuffering = value;
                this.OnPropertyChanged(nameof(this.IsBuffering));
            }
        }

        public bool LoopEnabled
        {
            // Any repeat mode other than off counts as looping. Setting it only switches between
            // repeating the current item and no repeat.
            get => this.exoPlayer.RepeatMode != Player.RepeatModeOff;

            set => this.exoPlayer.RepeatMode = value ? Player.RepeatModeOne : Player.RepeatModeOff;
        }

        public float Volume
        {
            get => this.exoPlayer.Volume;
            set => this.exoPlayer.Volume = value;
        }

        /// <summary>
        ///     Add a media item to the player queue.
        /// </summary>
        /// <param name="playableItem">
        ///     The media item.
        /// </param>
        public void Add(PlayableItem playableItem)
        {
            // Items that are not audio are ignored and go into neither queue. This keeps the two
            // queues the same length.
            if (playableItem.PlayableItemType == PlayableItemType.Audio)
            {
                Uri uri;

                try
                {
                    uri = Uri.Parse(playableItem.Url);
                }
                catch (System.Exception)
                {
                    uri = null;
                }

                var mediaSource = new ProgressiveMediaSource.Factory(this.dataSourceFactory, this.extractorsFactory).CreateMediaSource(uri);

                // The two queues are appended together, so index i in playerQueue is the source at
                // index i in mediaQueue. Removal by index depends on this.
                this.mediaQueue.AddMediaSource(mediaSource);

                this.playerQueue.Add(playableItem);
                // Queue gets a new snapshot on every change, so a list a caller already holds does
                // not change under it.
                this.Queue = this.playerQueue.ToImmutableList();

                // The player is prepared only when the first item enters an empty queue. Later
                // items join the source that is already prepared. Only that first item's Offset is
                // applied.
                if (this.mediaQueue.Size == 1)
                {
                    this.exoPlayer.Prepare(this.mediaQueue);

                    var offset = playableItem.Offset;

                    if (offset != TimeSpan.Zero)
                    {
                        // Converts to whole milliseconds, so 1 min 30.5 s becomes 90500.
                        this.exoPlayer.SeekTo((long)offset.TotalMilliseconds);
                    }
                }
            }
        }

        /// <summary>
        ///     Clears the player's queue.
        /// </summary>
        public void ClearQueue()
        {
            // Clears both queues together so their indexes stay aligned.
            this.mediaQueue.Clear();
            this.playerQueue.Clear();
            this.Queue = ImmutableList<PlayableItem>.Empty;
        }

        /// <summary>
        ///     Pause playback.
        /// </summary>
        public void Pause()
        {
            this.exoPlayer.PlayWhenReady = false;
            this.CancelTimer();
        }

        /// <summary>
        ///     Begin playback.
        /// </summary>
        public void Play()
        {
            this.exoPlayer.PlayWhenReady = true;
            this.StartTimer();
        }

        /// <summary>
        ///     Removes the item from the queue.
        /// </summary>
        /// <param name="item">
        ///     The item.
        /// </param>
        public bool Remove(PlayableItem item)
        {
            // FindIndex returns -1 when the item is absent, and RemoveMediaItemWithIndex then
            // returns false.
            var index = this.playerQueue.FindIndex(playableItem => playableItem == item);

            return this.RemoveMediaItemWithIndex(index);
        }

        /// <summary>
        ///     Seek to a position in the current track.
        /// </summary>
        public void SeekTo(TimeSpan seekPosition) => this.exoPlayer.SeekTo((long)seekPosition.TotalMilliseconds);

        /// <summary>
        ///     Skips the current track.
        /// </summary>
        public void Skip() => this.RemoveMediaItemWithIndex(0);

        /// <summary>
        ///     Stop playback.
        /// </summary>
        public void Stop()
        {
            // The timer is cancelled before the values are zeroed below, so a pending tick cannot
            // overwrite them with a stale position.
            this.exoPlayer.PlayWhenReady = false;
            this.CancelTimer();
            this.exoPlayer.Stop();
            this.ClearQueue();

            this.CurrentTime = TimeSpan.Zero;
            this.CurrentDuration = TimeSpan.Zero;
            this.Buffer = TimeSpan.Zero;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancels the posted tick first, because OnTimerElapsed reads exoPlayer, which is
                // set to null below.
                this.CancelTimer();

                if (this.exoPlayer != null)
                {
                    // The listener is removed before Stop and Release, so teardown raises no
                    // callbacks into this object.
                    this.exoPlayer.RemoveListener(this.exoPlayerListener);
                    this.exoPlayer.Stop();
                    this.exoPlayer.Release();
                    this.exoPlayer.Dispose();
                    this.exoPlayer = null;
                }

                this.exoPlayerListener?.Dispose();
                this.exoPlayerListener = null;

                this.mediaQueue?.Clear();
                this.mediaQueue?.Dispose();
                this.mediaQueue = null;

                this.bandwidthMeter?.Dispose();
                this.bandwidthMeter = null;

                this.extractorsFactory?.Dispose();
                this.extractorsFactory = null;

                this.dataSourceFactory?.Dispose();
                this.dataSourceFactory = null;
            }
        }

        /// <summary>
        ///     Stops the position and duration update timer.
        /// </summary>
        void CancelTimer()
        {
            // Clearing the flag also stops a tick that is already running from posting the next
            // one.
            this.threads.Cancel(this.OnTimerElapsed);
            this.timerIsRunning = false;
        }

        float GetSystemVolume()
        {
            var currentVolume = this.audioManager.GetStreamVolume(Stream.Music);
            var maxAudioVol = this.audioManager.GetStreamMaxVolume(Stream.Music);
            // The float cast avoids integer division. For example, 7 of 15 gives about 0.467, and
            // the result runs from 0 to 1.
            return (float)currentVolume / maxAudioVol;
        }

        void OnBufferingStateChanged(bool buffering) => this.IsBuffering = buffering;

        /// <summary>
        /// Items ahead of the failing one count as ended. If no item matches error.Url, every
        /// queued item gets Ended and Item is null.
        /// </summary>
        void OnPlayerError(ExoPlayerError error)
        {
            PlayableItem item = null;
            var currentPosition = TimeSpan.FromMilliseconds(this.exoPlayer.CurrentPosition);
            Action eventInvoker = () => { };

            foreach (var tempItem in this.playerQueue)
            {
                if (tempItem.Url == error.Url)
                {
                    item = tempItem;
                    break;
                }
                
                // The player position belongs to the head item. Once the loop passes it, the
                // failing item has not started, so the reported position is zero.
                currentPosition = TimeSpan.Zero;
                // Ended is deferred, so it fires only after the queue is cleared and the player
                // stopped. Each lambda captures its own tempItem.
                eventInvoker += () => { this.Ended.Invoke(this, tempItem); };
            }

            // The player is stopped and the queue cleared before any event is raised, so handlers
            // see an empty queue.
            this.exoPlayer.PlayWhenReady = false;
            this.ClearQueue();
            this.exoPlayer.Stop();
            Logs.Error(() => $"AudioPlayer-OnPlayerError time:{currentPosition}, playableId:{item?.Id}, error:{error.ErrorType}", "galaxie_player");

            // Ended events fire in queue order, before the single Error event.
            eventInvoker();

            this.Error.Invoke(this, new ErrorEvent
            {
                CurrentPosition = currentPosition,
                Item = item,
                Message = error.Message,
                Type = error.ErrorType
            });
        }

        /// <summary>
        ///     Forwards <see cref="INotifyPropertyChanged" /> notifications.
        /// </summary>
        /// <param name="propertyName">
        ///     The name of the property that changed.
        /// </param>
        void OnPropertyChanged(string propertyName) =>
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Refreshes right away when items are added or removed or a duration becomes known,
        /// instead of waiting for the next tick.
        /// </summary>
        void OnTimelineChanged(int reason)
        {
            this.UpdatePlayerInfo();
        }

        /// <summary>
        ///     Called every UPDATE_INTERVAL.
        /// </summary>
        void OnTimerElapsed()
        {
            this.UpdatePlayerInfo();

            // The timer re-posts itself. CancelTimer breaks the chain by clearing timerIsRunning.
            if (this.timerIsRunning)
            {
                this.threads.PostDelayed(this.OnTimerElapsed, UPDATE_INTERVAL_MILLIS);
            }
        }

        void OnTrackEnded(bool lastSong)
        {
            Logs.Debug(() => $"====== TrackEnded - playerQueue count = {playerQueue.Count} mediaQueue count = {mediaQueue.Size}", "galaxie_player");
            if (this.playerQueue.Count > 0)
            {
                // The head item is read before removal, so Ended receives the track that just
                // finished.
                var item = this.playerQueue[0];

                // Removing the head keeps both queues aligned with what ExoPlayer plays next. On
                // an empty queue nothing happens and Ended is not raised.
                this.RemoveMediaItemWithIndex(0);

                this.Ended.Invoke(this, item);
            }
        }

        /// <summary>
        ///     Removes media item from MediaQueue with index
        /// </summary>
        bool RemoveMediaItemWithIndex(int index)
        {
            // The bound is checked against mediaQueue. A -1 from FindIndex, or Skip on an empty
            // queue, returns false.
            if (index >= 0 && index < this.mediaQueue.Size)
            {
                this.mediaQueue.RemoveMediaSource(index);

                if (index < this.playerQueue.Count)
                {
                    this.playerQueue.RemoveAt(index);
                    this.Queue = this.playerQueue.ToImmutableList();

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        ///     Starts the position and duration update timer.
        /// </summary>
        void StartTimer()
        {
            // Repeated Play calls keep a single tick chain instead of starting a new one each
            // time.
            if (!this.timerIsRunning)
            {
                this.threads.PostDelayed(this.OnTimerElapsed, UPDATE_INTERVAL_MILLIS);
                this.timerIsRunning = true;
            }

            // Updates at once, so the properties are current without waiting the first 250 ms.
            this.UpdatePlayerInfo();
        }

        /// <summary>
        ///     The update player info.
        /// </summary>
        void UpdatePlayerInfo()
        {
            this.CurrentTime = TimeSpan.FromMilliseconds(this.exoPlayer.CurrentPosition);
            // ExoPlayer reports an unknown value as a negative constant (C.TIME_UNSET), so
            // negative values are shown as zero.
            this.Buffer = this.exoPlayer.BufferedPosition >= 0
                              ? TimeSpan.FromMilliseconds(this.exoPlayer.BufferedPosition)
                              : TimeSpan.Zero;

            this.CurrentDuration = this.exoPlayer.Duration >= 0
                                       ? TimeSpan.FromMilliseconds(Math.Max(this.exoPlayer.Duration, 0))
                                       : TimeSpan.Zero;
        }
    }
}
