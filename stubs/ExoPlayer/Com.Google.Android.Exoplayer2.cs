// Stand-in for ExoPlayer (Com.Google.Android.Exoplayer2): no media decoding here. The player keeps its state
// (prepared source, play-when-ready, position, volume, repeat mode, listeners) and tells its listeners of each change.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android.Content;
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
    /// state; a source failure is reported through Fail, as loading it would report it.
    /// </summary>
    public class SimpleExoPlayer : Java.Lang.Object, IMediaSourceMediaSourceCaller
    {
        static readonly int[] rendererTypes = { C.TrackTypeVideo, C.TrackTypeAudio };

        readonly List<IPlayerEventListener> listeners = new List<IPlayerEventListener>();
        readonly Stopwatch clock = new Stopwatch();
        IMediaSource source;
        Timeline timeline;
        bool playWhenReady;
        int state = Player.StateIdle;
        int repeatMode = Player.RepeatModeOff;
        long positionMs;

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

        public long CurrentPosition => positionMs + (clock.IsRunning ? clock.ElapsedMilliseconds : 0);

        /// <summary>Nothing is downloaded: the buffer ends where playback is.</summary>
        public long BufferedPosition => CurrentPosition;

        public long Duration
        {
            get
            {
                var durationUs = timeline != null && timeline.WindowCount > 0 ? timeline.WindowDurationUs(0) : C.TimeUnset;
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
                if (resetPosition) positionMs = 0;
                source = mediaSource;
                timeline = null;
                state = Player.StateBuffering;
            });
            Notify(l => l.OnPlayerStateChanged(playWhenReady, state));
            mediaSource.PrepareSource(this, null);
        }

        public void SeekTo(long positionMs)
        {
            UpdatePosition(() => this.positionMs = Math.Max(0, positionMs));
            Notify(l => l.OnPositionDiscontinuity(Player.DiscontinuityReasonSeek));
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

        /// <summary>Ends playback with an error, as a failed load does: listeners get the error, then Idle.</summary>
        public void Fail(ExoPlaybackException error)
        {
            Notify(l => l.OnPlayerError(error));
            SetState(Player.StateIdle);
        }

        void IMediaSourceMediaSourceCaller.OnSourceInfoRefreshed(IMediaSource mediaSource, Timeline refreshed)
        {
            if (mediaSource != source) return;
            var reason = timeline == null ? Player.TimelineChangeReasonPrepared : Player.TimelineChangeReasonDynamic;
            timeline = refreshed;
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

        /// <summary>Folds the running clock into the position, applies the change, restarts the clock if playing.</summary>
        void UpdatePosition(Action change)
        {
            positionMs = CurrentPosition;
            clock.Reset();
            change();
            if (IsPlaying) clock.Start();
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
