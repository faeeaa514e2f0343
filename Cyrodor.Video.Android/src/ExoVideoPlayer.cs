/*
 * Implements the platform video player on top of an ExoPlayer SimpleExoPlayer, which is built
 * lazily, along with its track selector, on the first read of the SimpleExoPlayer property.
 * Loading a URL or an asset prepares a progressive media source, while Play and Pause only set
 * PlayWhenReady. The player's event callbacks are translated into calls on StateChangeDelegate.
 * Clearing the current item stops the player and prepares EmptyMediaSource, and
 * expectedNullErrorCount counts these clears so that OnPlayerError can drop one
 * NullPointerException-caused error per clear instead of reporting an asset error.
 */
using System;
using Android.Content;
using Android.Net;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;
using Com.Google.Android.Exoplayer2.Util;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.Video.Core;

namespace Cyrodor.Video.Android
{
    internal class ExoVideoPlayer : Java.Lang.Object, IPlayerEventListener, IVideoPlayerImp
    {
        private readonly AndroidApplicationContext applicationContext;

        /// <summary>
        /// Incremented on each clear and decremented when OnPlayerError drops a matching error;
        /// while it is zero, every error reaches the delegate.
        /// </summary>
        private int expectedNullErrorCount;

        private SimpleExoPlayer simpleExoPlayer;

        /// <summary>
        /// Set only by CreatePlayer, so it stays null until the player has been built.
        /// </summary>
        private DefaultTrackSelector videoTrackSelector;

        public ExoVideoPlayer(AndroidApplicationContext applicationContext)
        {
            this.applicationContext = applicationContext ?? throw new ArgumentNullException(nameof(applicationContext));
        }

        public long CurrentTime
        {
            get
            {
                // Reading SimpleExoPlayer builds the player when none exists, so the first read of
                // this property creates one.
                var value = SimpleExoPlayer?.CurrentPosition;
                return value ?? 0;
            }
        }

        public long DownloadCurrentTime
        {
            get
            {
                var value = SimpleExoPlayer?.BufferedPosition;
                return value ?? 0;
            }

        }

        public bool IsExternalPlaybackActive => false;

        public bool AllowExternalPlayback { get; set; }

        public SimpleExoPlayer SimpleExoPlayer
        {
            // The first read calls CreatePlayer, which also sets videoTrackSelector and registers
            // this object as a listener.
            get => simpleExoPlayer ?? (simpleExoPlayer = CreatePlayer());
            set => simpleExoPlayer = value;
        }

        public IVideoPlayerStateChangeDelegate StateChangeDelegate { get; set; }

        public void CancelPendingSeeks()
        {

        }

        public void CleanCurrentItem()
        {
            SimpleExoPlayer?.Stop();

            //A bit of hack to avoid expected null pointer error
            expectedNullErrorCount++;
            // Prepares with position and state reset, so the player is left with the empty
            // zero-length timeline instead of the stopped item.
            SimpleExoPlayer?.Prepare(new EmptyMediaSource(), true, true);
        }

        public void EnableVideoRendering(bool enable)
        {
            // The video renderer is toggled through the track selector only below Android 6.0 (API
            // 23, M); on newer versions this method does nothing.
            if(global::Android.OS.Build.VERSION.SdkInt < global::Android.OS.BuildVersionCodes.M)
            {
                // RendererCount is read through the lazy getter, so videoTrackSelector is already
                // set when it is used below.
                for(int i = 0; i < SimpleExoPlayer.RendererCount; i++)
                {
                    if(SimpleExoPlayer.GetRendererType(i) == C.TrackTypeVideo)
                    {
                        // A fresh builder starts from default parameters, so the selector gets
                        // those defaults plus the disabled flag for renderer i.
                        var parametersBuilder = new DefaultTrackSelector.ParametersBuilder(applicationContext);
                        videoTrackSelector.SetParameters(parametersBuilder.SetRendererDisabled(i, !enable));
                    }
                }
            }
        }

        public void LoadLocalAsset(string resourceName, string fileType)
        {
            LoadUrlAsset(resourceName == null || fileType == null ? null : "asset:///" + resourceName + "." + fileType);
        }

        public void LoadUrlAsset(string url)
        {
            if (url == null)
            {
                CleanCurrentItem();
                return;
            }

            // Data sources come from a default factory with bandwidth metering, falling back to
            // HTTP with a user agent derived from the package name.
            var bandwithMeter = new DefaultBandwidthMeter.Builder(applicationContext).Build();
            var dataSourceFactory = new DefaultDataSourceFactory(applicationContext, bandwithMeter,
                new DefaultHttpDataSourceFactory(Util.GetUserAgent(applicationContext, applicationContext.Application.PackageName)));

            // The URL is always wrapped as a progressive source, and Prepare resets position and
            // state, so each load starts from the beginning; playback begins only once Play sets
            // PlayWhenReady.
            var mediaSource = new ProgressiveMediaSource.Factory(dataSourceFactory).CreateMediaSource(global::Android.Net.Uri.Parse(url));
            SimpleExoPlayer.Prepare(mediaSource, true, true);
        }

        public void Pause()
        {
            SimpleExoPlayer.PlayWhenReady = false;
        }

        public void Play()
        {
            SimpleExoPlayer.PlayWhenReady = true;
        }

        public void SeekTo(long miliseconds)
        {
            // The position is in milliseconds; OnAssetReady is sent right after the request,
            // without waiting for OnSeekProcessed.
            SimpleExoPlayer.SeekTo(miliseconds);
            StateChangeDelegate?.OnAssetReady();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                videoTrackSelector?.Dispose();
                videoTrackSelector = null;

                // The listener is removed first, so events caused by the clear no longer reach
                // this object. simpleExoPlayer must still be set while CleanCurrentItem runs, or
                // the lazy getter would build a new player.
                if (simpleExoPlayer != null)
                {
                    simpleExoPlayer.RemoveListener(this);
                    CleanCurrentItem();
                    simpleExoPlayer.Release();
                    simpleExoPlayer.Dispose();
                    simpleExoPlayer = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps a playback state to one letter for the debug log; unknown values give "?".
        /// </summary>
        private static string GetStateString(int state)
        {
            switch (state)
            {
                case IPlayer.StateBuffering:
                    return "B";
                case IPlayer.StateEnded:
                    return "E";
                case IPlayer.StateIdle:
                    return "I";
                case IPlayer.StateReady:
                    return "R";
                default:
                    return "?";
            }
        }

        private SimpleExoPlayer CreatePlayer()
        {
            var trackSelectionFactory = new AdaptiveTrackSelection.Factory();
            videoTrackSelector = new DefaultTrackSelector(applicationContext, trackSelectionFactory);

            var simplePlayer = new SimpleExoPlayer.Builder(applicationContext)
                                                  .SetTrackSelector(videoTrackSelector)
                                                  .Build();
            simplePlayer.AddListener(this);
            return simplePlayer;
        }

        void IPlayerEventListener.OnIsPlayingChanged(bool isPlaying)
        {
        }

        void IPlayerEventListener.OnLoadingChanged(bool p0)
        {
            Logs.Debug(() => "Player OnLoadingChanged " + p0, "cyrodor_video_core");
        }

        void IPlayerEventListener.OnPlaybackParametersChanged(PlaybackParameters p0)
        {
            Logs.Debug(() => "Player OnPlaybackParametersChanged " + p0, "cyrodor_video_core");
        }

        void IPlayerEventListener.OnPlaybackSuppressionReasonChanged(int playbackSuppressionReason)
        {
        }

        void IPlayerEventListener.OnPlayerError(ExoPlaybackException p0)
        {
            Logs.Debug(() => "Player OnPlayerError " + p0, "cyrodor_video_core");
            // One NullPointerException-caused error is dropped for each outstanding clear; any
            // other error, and any error once the count is zero, is reported as an asset error.
            if (p0.InnerException is Java.Lang.NullPointerException && expectedNullErrorCount > 0)
            {
                expectedNullErrorCount--;
                return;
            }

            StateChangeDelegate?.OnAssetError();
        }

        void IPlayerEventListener.OnPlayerStateChanged(bool playWhenReady, int playbackState)
        {
            Logs.Debug(() => "Player OnPlayerStateChanged exoPlayerState= " + GetStateString(playbackState) + " playWhenReady " + playWhenReady, "cyrodor_video_core");

            // Idle is not forwarded, and Ready reaches the delegate only when playWhenReady is
            // set, so a paused player that becomes ready reports nothing.
            switch (playbackState)
            {
                case IPlayer.StateBuffering:
                    StateChangeDelegate?.OnAssetBuffering();
                    break;
                case IPlayer.StateEnded:
                    StateChangeDelegate?.OnAssetEnded();
                    break;
                case IPlayer.StateReady:
                    if (playWhenReady)
                    {
                        StateChangeDelegate?.OnAssetReady();
                    }
                    break;
            }
        }

        void IPlayerEventListener.OnPositionDiscontinuity(int reason)
        {
            Logs.Debug(() => "Player OnPositionDiscontinuity " + reason, "cyrodor_video_core");

        }

        void IPlayerEventListener.OnRepeatModeChanged(int p0)
        {
            Logs.Debug(() => "Player OnRepeatModeChanged " + p0, "cyrodor_video_core");

        }

        void IPlayerEventListener.OnSeekProcessed()
        {
            Logs.Debug(() => "Player OnSeekProcessed ", "cyrodor_video_core");

        }

        void IPlayerEventListener.OnShuffleModeEnabledChanged(bool shuffleModeEnabled)
        {
            Logs.Debug(() => "Player OnShuffleModeEnabledChanged ", "cyrodor_video_core");

        }

        void IPlayerEventListener.OnTimelineChanged(Timeline timeline, int reason)
        {
            // An unknown duration comes back negative and is reported as 0; the empty source's
            // zero-length timeline also yields 0.
            StateChangeDelegate?.OnAssetDurationChange(SimpleExoPlayer.Duration >= 0 ? SimpleExoPlayer.Duration : 0);

        }

        void IPlayerEventListener.OnTracksChanged(TrackGroupArray p0, TrackSelectionArray p1)
        {
            Logs.Debug("Player OnTracksChanged ", "cyrodor_video_core");

        }
    }
}
