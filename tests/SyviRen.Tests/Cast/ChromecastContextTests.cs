/*
 * Checks the Chromecast context when no cast device is present, and the conversion of native media
 * status values. The first test installs the fakes and builds a context on an application context
 * with no application. Setting AppId must reach the static CastOptionsProvider.ReceiverAppId, and
 * play, message and load requests must all answer NotConnected rather than throw. The second test
 * shows that an unmapped native value throws and keeps the previous state.
 */
using System;
using Android.Gms.Cast;
using Cyrodor.Chromecast.Android.API.Model;
using Cyrodor.Chromecast.Context;
using Cyrodor.Chromecast.Core.API.Model;
using Cyrodor.UI.Android.API;
using Xunit;

namespace SyviRen.Tests.Cast
{
    public class ChromecastContextTests
    {
        [Fact]
        public void WithoutACastDeviceTheAppIdReachesTheOptionsAndRequestsAnswerNotConnected()
        {
            SyviRen.Tests.UICore.FakeProvider.Install();
            // `using` disposes the context when the test ends.
            using var context = new ChromecastContext(new AndroidApplicationContext(null));
            Assert.Equal(CastState.NoDevicesAvailable, context.CastState);

            context.AppId = "receiver-app";
            context.CommunicationNamespace = "urn:x-cast:karaoke";

            Assert.Equal("receiver-app", CastOptionsProvider.ReceiverAppId);
            Assert.Equal(CastState.NoDevicesAvailable, context.CastState);
            Assert.Equal(0, context.CurrentTime);
            // Result blocks on each task; with no device every request completes as NotConnected.
            Assert.Equal(ChromecastResult.NotConnected, context.PlayAsync().Result);
            Assert.Equal(ChromecastResult.NotConnected, context.SendMessageAsync("requestAd").Result);
            var media = new GenericMediaData("http://127.0.0.1/song.mp4", "video/mp4", StreamType.Buffered);
            // A start position in the options does not change the outcome without a connection.
            Assert.Equal(ChromecastResult.NotConnected, context.LoadMediaAsync(media, new LoadMediaOptions { PlayPosition = 1000 }).Result);
        }

        [Fact]
        public void NativeMediaStatusIsConvertedAndAnUnknownValueLeavesTheStateAsItWas()
        {
            var info = new MediaStatusInfo();

            info.SetPlayerStateFromNativeType(MediaStatus.PlayerStateBuffering);
            info.SetPlayerIdleReasonFromNativeType(MediaStatus.IdleReasonInterrupted);

            Assert.Equal(ChromecastPlayerState.Buffering, info.ChromecastPlayerState);
            Assert.Equal(PlayerIdleReason.IdleReasonInterrupted, info.PlayerIdleReason);
            // 42 is not one of the native player states used above, so it throws
            // NotImplementedException.
            Assert.Throws<NotImplementedException>(() => info.SetPlayerStateFromNativeType(42));
            // The throw comes before any assignment, so the state set from the buffering value
            // stays.
            Assert.Equal(ChromecastPlayerState.Buffering, info.ChromecastPlayerState);
        }
    }
}
