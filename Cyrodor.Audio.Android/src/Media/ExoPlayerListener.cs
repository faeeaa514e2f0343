/*
 * Turns ExoPlayer player callbacks into .NET events. State changes become buffering and track-end
 * notifications, and playback exceptions become ExoPlayerError values with a category and URL.
 * Timeline changes are passed on with their reason. Repeat-mode callbacks set a looping flag that
 * decides whether an automatic transition counts as the end of a track. Several callbacks only log
 * or do nothing. Every event starts as an empty delegate, so it can be raised without a null
 * check.
 */
using System;
using Cyrodor.Audio.Core.Media;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;
using Cyrodor.UI.Core.API.Logging;

namespace Cyrodor.Audio.Android.Media
{
    internal class ExoPlayerListener : Java.Lang.Object, IPlayerEventListener
    {
        public event Action<bool> BufferingStateChanged = delegate { };
        public event Action<ExoPlayerError> PlayerError = delegate { };
        public event Action<int> TimelineChanged = delegate { };
        public event Action<bool> TrackEnded = delegate { };
        private bool isLooping = false;

        /// <summary>
        /// Swaps the buffering and timeline handlers for empty delegates before the Java peer is
        /// released, which drops the references to their subscribers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            BufferingStateChanged = delegate { };
            TimelineChanged = delegate { };
            base.Dispose(disposing);
        }

        /// <summary>
        /// Turns a player state constant into its name for log output; any value outside the four
        /// known states gives "UnknownState".
        /// </summary>
        private static string GetStateName(int state)
        {
            return state switch
            {
                Com.Google.Android.Exoplayer2.Player.StateBuffering => nameof(Com.Google.Android.Exoplayer2.Player.StateBuffering),
                Com.Google.Android.Exoplayer2.Player.StateIdle => nameof(Com.Google.Android.Exoplayer2.Player.StateIdle),
                Com.Google.Android.Exoplayer2.Player.StateReady => nameof(Com.Google.Android.Exoplayer2.Player.StateReady),
                Com.Google.Android.Exoplayer2.Player.StateEnded => nameof(Com.Google.Android.Exoplayer2.Player.StateEnded),
                _ => "UnknownState",
            };
        }

        void IPlayerEventListener.OnIsPlayingChanged(bool isPlaying) {  }

        void IPlayerEventListener.OnLoadingChanged(bool isLoading)
        {
            Logs.Info(() => "ExoPlayerListener-OnLoadingChanged:" + isLoading);
        }

        void IPlayerEventListener.OnPlaybackParametersChanged(PlaybackParameters playbackParams) {   }

        void IPlayerEventListener.OnPlaybackSuppressionReasonChanged(int playbackSuppressionReason) {  }

        /// <summary>
        /// Classifies the failure by its type: source errors are split by their inner exception,
        /// and every other type is reported as ReadingFile. For example, a source error caused by
        /// an unrecognized input format ends as Http404 with that input's URI.
        /// </summary>
        void IPlayerEventListener.OnPlayerError(ExoPlaybackException playbackException)
        {
            Logs.Error(() => "ExoPlayerListener-OnPlayerError:" + playbackException.Message);

            var playerError = new ExoPlayerError
            {
                Message = playbackException.Message
            };
            if (playbackException.Type == ExoPlaybackException.TypeSource)
            {
                // An invalid response code of any status maps to Http404; every other source
                // failure starts as Decoding and may be changed below.
                playerError.ErrorType = playbackException.SourceException is HttpDataSourceInvalidResponseCodeException
                    ? AudioErrorType.Http404
                    : AudioErrorType.Decoding;
                // In ExoPlayer the invalid-response-code exception derives from
                // HttpDataSourceException, so it also takes this branch and gets its URL from the
                // data spec.
                if (playbackException.SourceException is HttpDataSourceHttpDataSourceException source)
                {
                    playerError.Url = source.DataSpec.Uri.ToString();
                }
                else if (playbackException.SourceException is UnrecognizedInputFormatException formatException)
                {
                    playerError.Url = formatException.Uri.ToString();
                    playerError.ErrorType = AudioErrorType.Http404;
                }

            }
            else
            {
                playerError.ErrorType = AudioErrorType.ReadingFile;
            }

            // Raised after logging; Url stays null when the source exception carried no URI.
            PlayerError(playerError);
        }

        void IPlayerEventListener.OnPlayerStateChanged(bool playWhenReady, int state)
        {
            Logs.Info(() => string.Format("ExoPlayerListener-OnPlayerStateChanged {0}, {1}", playWhenReady, GetStateName(state)));
            // Raised on every state change, with true only for the buffering state, so leaving
            // buffering is signalled by false.
            BufferingStateChanged(state == Com.Google.Android.Exoplayer2.Player.StateBuffering);
            if (state == Com.Google.Android.Exoplayer2.Player.StateEnded)
            {
                // True marks that the player reached its ended state.
                TrackEnded(true);
            }
        }

        void IPlayerEventListener.OnPositionDiscontinuity(int reason)
        {
            Logs.Info(() => string.Format("ExoPlayerListener-OnPositionDiscontinuity reason{0}", reason));
            if (reason == Com.Google.Android.Exoplayer2.Player.DiscontinuityReasonAutoTransition)
            {
                // For single track looping ExoPlayer reports DiscontinuityReasonAutoTransition
                // instead of onPlayerStateChanged(true, Player.STATE_ENDED).
                if (isLooping == false)
                {
                    // False marks an automatic move to the next item, as opposed to the ended
                    // state reported with true.
                    TrackEnded(false);
                }
            }
        }

        void IPlayerEventListener.OnRepeatModeChanged(int repeatMode)
        {
            // Any mode other than off, whether it repeats one item or all, counts as looping and
            // suppresses the transition report above.
            isLooping = repeatMode != Com.Google.Android.Exoplayer2.Player.RepeatModeOff;
        }

        void IPlayerEventListener.OnSeekProcessed()
        {
            Logs.Info("ExoPlayerListener-OnSeekProcessed");
        }

        void IPlayerEventListener.OnShuffleModeEnabledChanged(bool shuffleModeEnabled) {  }

        void IPlayerEventListener.OnTimelineChanged(Timeline timeline, int reason)
        {
            Logs.Info(() => string.Format("ExoPlayerListener-OnTimelineChanged reason:{0}", reason) + reason);
            // The reason is forwarded unchanged as ExoPlayer's timeline-change reason constant.
            TimelineChanged(reason);
        }

        void IPlayerEventListener.OnTracksChanged(TrackGroupArray trackGroups, TrackSelectionArray trackSelections) {  }

    }
}
