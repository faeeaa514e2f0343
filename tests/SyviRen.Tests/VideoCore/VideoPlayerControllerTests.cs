/*
 * Drives VideoPlayerController with a native player that only records its calls. The test then
 * fires the native side's callbacks by hand to walk the controller through Loading, Paused,
 * Playing and Ended, and checks that disposal detaches it.
 */
using System.Collections.Generic;
using Cyrodor.Video.Core;
using Xunit;

namespace SyviRen.Tests.VideoCore
{
    public class VideoPlayerControllerTests
    {
        /// <summary>
        /// Times are fixed at zero and each call is logged as a short string, so the test can
        /// compare the exact calls in order.
        /// </summary>
        private sealed class NativePlayer : IVideoPlayerImp
        {
            public readonly List<string> Calls = new List<string>();
            public IVideoPlayerStateChangeDelegate StateChangeDelegate { get; set; }
            public long CurrentTime => 0;
            public long DownloadCurrentTime => 0;
            public bool IsExternalPlaybackActive => false;
            public bool AllowExternalPlayback { get; set; }
            public void EnableVideoRendering(bool enable) => Calls.Add("render " + enable);
            public void LoadLocalAsset(string resourceName, string fileType) => Calls.Add("local " + resourceName);
            public void LoadUrlAsset(string url) => Calls.Add("load " + url);
            public void Dispose() => Calls.Add("dispose");
            public void Play() => Calls.Add("play");
            public void Pause() => Calls.Add("pause");
            public void SeekTo(long miliseconds) => Calls.Add("seek " + miliseconds);
            public void CancelPendingSeeks() => Calls.Add("cancel");
            public void CleanCurrentItem() => Calls.Add("clean");
        }

        [Fact]
        public void NativeCallbacksDriveTheStateAndPauseIsKeptWhenTheAssetIsReady()
        {
            var native = new NativePlayer();
            var player = new VideoPlayerController(native);
            var changes = new List<string>();
            player.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            // With false as the second argument the load is followed by a pause, then a seek to
            // the 5000 ms start position. The state stays Loading until the native side reports
            // the asset ready.
            player.LoadVideo("http://127.0.0.1/v.mp4", false, 5000);
            Assert.Equal(new[] { "load http://127.0.0.1/v.mp4", "pause", "seek 5000" }, native.Calls);
            Assert.Equal(PlayerState.Loading, player.State);

            native.StateChangeDelegate.OnAssetDurationChange(90000);
            native.StateChangeDelegate.OnAssetReady();
            // The pause from the load holds once the asset is ready, so the state becomes Paused,
            // not Playing.
            Assert.Equal(PlayerState.Paused, player.State);
            Assert.Equal(90000, player.TotalTime);

            player.Play();
            Assert.Equal(PlayerState.Playing, player.State);
            native.StateChangeDelegate.OnAssetEnded();
            Assert.Equal(PlayerState.Ended, player.State);
            Assert.Contains(nameof(IVideoPlayer.TotalTime), changes);

            player.Dispose();
            // Disposal clears the native player's delegate, so later native callbacks no longer
            // reach the controller.
            Assert.Null(native.StateChangeDelegate);
        }
    }
}
