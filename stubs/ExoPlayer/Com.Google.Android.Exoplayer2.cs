// Stand-in for ExoPlayer (Com.Google.Android.Exoplayer2): no media decoding here. The player keeps its state
// (prepared source, play-when-ready, position, volume, repeat mode, listeners) and tells its listeners of each change;
// its clock runs through the windows of its source's timeline and it ends at the last one's end.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;

namespace Com.Google.Android.Exoplayer2
{
    public static class C
    {
        public const long TimeUnset = long.MinValue + 1;
        public const int TrackTypeAudio = 1;
        public const int TrackTypeVideo = 2;
    }

    public static class Player
    {
        public const int StateIdle = 1;
        public const int StateBuffering = 2;
        public const int StateReady = 3;
        public const int StateEnded = 4;
        public const int RepeatModeOff = 0;
        public const int RepeatModeOne = 1;
        public const int DiscontinuityReasonAutoTransition = 0;
        public const int DiscontinuityReasonSeek = 1;
        public const int TimelineChangeReasonPrepared = 0;
        public const int TimelineChangeReasonDynamic = 2;
    }

    /// <summary>The player states under the interface's name (a class: constants only).</summary>
    public static class IPlayer
    {
        public const int StateIdle = Player.StateIdle;
        public const int StateBuffering = Player.StateBuffering;
        public const int StateReady = Player.StateReady;
        public const int StateEnded = Player.StateEnded;
    }

    public interface IPlayerEventListener : IJavaObject
    {
        void OnIsPlayingChanged(bool isPlaying);
        void OnLoadingChanged(bool isLoading);
        void OnPlaybackParametersChanged(PlaybackParameters playbackParameters);
        void OnPlaybackSuppressionReasonChanged(int playbackSuppressionReason);
        void OnPlayerError(ExoPlaybackException error);
        void OnPlayerStateChanged(bool playWhenReady, int playbackState);
        void OnPositionDiscontinuity(int reason);
        void OnRepeatModeChanged(int repeatMode);
        void OnSeekProcessed();
        void OnShuffleModeEnabledChanged(bool shuffleModeEnabled);
        void OnTimelineChanged(Timeline timeline, int reason);
        void OnTracksChanged(TrackGroupArray trackGroups, TrackSelectionArray trackSelections);
    }

    public class PlaybackParameters : Java.Lang.Object { }

    public class SeekParameters : Java.Lang.Object { }

    public interface IRenderersFactory : IJavaObject { }

    public class DefaultRenderersFactory : Java.Lang.Object, IRenderersFactory
    {
        public DefaultRenderersFactory(Context context) { }
    }

    /// <summary>The windows a source offers; a duration is in microseconds, TimeUnset when not known.</summary>
    public abstract class Timeline : Java.Lang.Object
    {
        internal abstract int WindowCount { get; }
        internal abstract long WindowDurationUs(int windowIndex);
    }

    public class ExoPlaybackException : Java.Lang.Exception
    {
        public const int TypeSource = 0;

        ExoPlaybackException(int type, System.Exception cause) : base(cause?.Message, cause) { Type = type; }

        public static ExoPlaybackException CreateForSource(Java.Lang.Exception cause) => new ExoPlaybackException(TypeSource, cause);

        public int Type { get; }

        public Java.Lang.Exception SourceException =>
            Type == TypeSource ? (Java.Lang.Exception)InnerException : throw new Java.Lang.IllegalStateException();
    }

    /// <summary>
    /// Plays the windows of its source in order. Position runs with the clock while playing in the ready
    /// state; at a window's end it goes on to the next (or the same one, repeating one), after the last it
    /// ends. Its work runs on the looper it was built on: while preparing it asks the source for a failed
    /// load every 10 ms and reports it through Fail.
    /// </summary>
    public class SimpleExoPlayer : Java.Lang.Object, IMediaSourceMediaSourceCaller
    {
        static readonly int[] rendererTypes = { C.TrackTypeVideo, C.TrackTypeAudio };

        readonly List<IPlayerEventListener> listeners = new List<IPlayerEventListener>();
        readonly Stopwatch clock = new Stopwatch();
        readonly Handler handler = new Handler();
        IMediaSource source;
        Timeline timeline;
        bool playWhenReady;
        int state = Player.StateIdle;
        int repeatMode = Player.RepeatModeOff;
        long positionMs;
        int window;
        int endToken;

        public float Volume { get; set; } = 1f;

        public bool PlayWhenReady
        {
            get => playWhenReady;
            set
            {
                if (playWhenReady == value) return;
                UpdatePosition(() => playWhenReady = value);
                Notify(l => l.OnPlayerStateChanged(playWhenReady, state));
                Notify(l => l.OnIsPlayingChanged(IsPlaying));
            }
        }

        bool IsPlaying => playWhenReady && state == Player.StateReady;

        public int RepeatMode
        {
            get => repeatMode;
            set
            {
                if (repeatMode == value) return;
                repeatMode = value;
                Notify(l => l.OnRepeatModeChanged(value));
            }
        }

        /// <summary>Never past the window's end.</summary>
        public long CurrentPosition
        {
            get
            {
                var position = positionMs + (clock.IsRunning ? clock.ElapsedMilliseconds : 0);
                return Duration == C.TimeUnset ? position : Math.Min(position, Duration);
            }
        }

        /// <summary>Nothing is downloaded: the buffer ends where playback is.</summary>
        public long BufferedPosition => CurrentPosition;

        public long Duration
        {
            get
            {
                var durationUs = timeline != null && timeline.WindowCount > window ? timeline.WindowDurationUs(window) : C.TimeUnset;
                return durationUs == C.TimeUnset ? C.TimeUnset : durationUs / 1000;
            }
        }

        public int RendererCount => rendererTypes.Length;

        public int GetRendererType(int index) => rendererTypes[index];

        public void AddListener(IPlayerEventListener listener)
        {
            lock (listeners) if (!listeners.Contains(listener)) listeners.Add(listener);
        }

        public void RemoveListener(IPlayerEventListener listener)
        {
            lock (listeners) listeners.Remove(listener);
        }

        public void Prepare(IMediaSource mediaSource) => Prepare(mediaSource, true, true);

        public void Prepare(IMediaSource mediaSource, bool resetPosition, bool resetState)
        {
            source?.ReleaseSource(this);
            UpdatePosition(() =>
            {
                if (resetPosition) positionMs = window = 0;
                source = mediaSource;
                timeline = null;
                state = Player.StateBuffering;
            });
            Notify(l => l.OnPlayerStateChanged(playWhenReady, state));
            mediaSource.PrepareSource(this, null);
            CheckSource(mediaSource);
        }

        public void SeekTo(long positionMs)
        {
            UpdatePosition(() => this.positionMs = Math.Max(0, positionMs));
            Notify(l => l.OnPositionDiscontinuity(Player.DiscontinuityReasonSeek));
            // Seeking back into an ended window plays it again.
            if (state == Player.StateEnded && CurrentPosition < Duration) SetState(Player.StateReady);
            Notify(l => l.OnSeekProcessed());
        }

        public void Stop()
        {
            source?.ReleaseSource(this);
            source = null;
            SetState(Player.StateIdle);
        }

        public void Release()
        {
            Stop();
            lock (listeners) listeners.Clear();
        }

        /// <summary>
        /// Ends playback with an error, as a failed load does: the player is Idle at once (a timeline change
        /// the listeners cause no longer moves it), and listeners get the error, then the Idle state.
        /// </summary>
        public void Fail(ExoPlaybackException error)
        {
            var wasPlaying = IsPlaying;
            UpdatePosition(() => state = Player.StateIdle);
            Notify(l => l.OnPlayerError(error));
            Notify(l => l.OnPlayerStateChanged(playWhenReady, Player.StateIdle));
            if (wasPlaying) Notify(l => l.OnIsPlayingChanged(false));
        }

        void IMediaSourceMediaSourceCaller.OnSourceInfoRefreshed(IMediaSource mediaSource, Timeline refreshed)
        {
            if (mediaSource != source) return;
            var reason = timeline == null ? Player.TimelineChangeReasonPrepared : Player.TimelineChangeReasonDynamic;
            UpdatePosition(() => timeline = refreshed);
            Notify(l => l.OnTimelineChanged(refreshed, reason));
            // Nothing to play (no window, or one of zero length) ends at once.
            if (state == Player.StateBuffering) SetState(refreshed.WindowCount > 0 && Duration != 0 ? Player.StateReady : Player.StateEnded);
        }

        void SetState(int newState)
        {
            if (state == newState) return;
            var wasPlaying = IsPlaying;
            UpdatePosition(() => state = newState);
            Notify(l => l.OnPlayerStateChanged(playWhenReady, state));
            if (wasPlaying != IsPlaying) Notify(l => l.OnIsPlayingChanged(IsPlaying));
        }

        /// <summary>
        /// Folds the running clock into the position, applies the change, restarts the clock if playing and
        /// sets the window's end due when the clock reaches it (at once for a position at the end).
        /// </summary>
        void UpdatePosition(Action change)
        {
            positionMs = CurrentPosition;
            clock.Reset();
            change();
            if (IsPlaying) clock.Start();
            var token = ++endToken;
            if (state == Player.StateReady && Duration != C.TimeUnset && (IsPlaying || CurrentPosition >= Duration))
                handler.PostDelayed(() => { if (token == endToken) WindowEnded(); }, Duration - CurrentPosition);
        }

        void WindowEnded()
        {
            if (repeatMode != Player.RepeatModeOne && window + 1 >= timeline.WindowCount)
            {
                SetState(Player.StateEnded);
                return;
            }
            UpdatePosition(() =>
            {
                if (repeatMode != Player.RepeatModeOne) window++;
                positionMs = 0;
            });
            Notify(l => l.OnPositionDiscontinuity(Player.DiscontinuityReasonAutoTransition));
        }

        /// <summary>While the source prepares, a load that failed is the player's error.</summary>
        void CheckSource(IMediaSource prepared)
        {
            if (prepared != source || timeline != null) return;
            try
            {
                prepared.MaybeThrowSourceInfoRefreshError();
                handler.PostDelayed(() => CheckSource(prepared), 10);
            }
            catch (Java.Lang.Exception e)
            {
                Fail(ExoPlaybackException.CreateForSource(e));
            }
        }

        void Notify(Action<IPlayerEventListener> callback)
        {
            IPlayerEventListener[] current;
            lock (listeners) current = listeners.ToArray();
            foreach (var listener in current) callback(listener);
        }

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }
            public Builder(Context context, IRenderersFactory renderersFactory) { }

            /// <summary>Every track is played as it is: the selector is not consulted.</summary>
            public Builder SetTrackSelector(TrackSelector trackSelector) => this;

            public SimpleExoPlayer Build() => new SimpleExoPlayer();
        }
    }
}
