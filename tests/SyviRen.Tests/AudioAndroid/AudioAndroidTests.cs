/*
 * Tests the Android audio focus manager and audio player against stubbed Android and ExoPlayer
 * types. Each test's constructor installs the fakes, registers its own AudioManager as the system
 * audio service and builds an application context on a minimal CyrodorApplication. The focus test
 * plays another app's request and abandonment against that manager and records the states
 * reported. The player tests queue two items, reach the player's private ExoPlayer by reflection
 * and make it fail; they then check which items end, what error is raised and what is left in the
 * queue.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.Media;
using Android.Runtime;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Upstream;
using Cyrodor.Audio.Android.Media;
using Cyrodor.Audio.Android.Session;
using Cyrodor.Audio.Core.Media;
using Cyrodor.Audio.Core.Session;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Core.API.Threading;
using SyviRen.Tests.UICore;
using Xunit;

namespace SyviRen.Tests.AudioAndroid
{
    public class AudioAndroidTests
    {
        private class TestApplication : CyrodorApplication
        {
            public TestApplication() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

            /// <summary>
            /// The tests create no view models, so none is built.
            /// </summary>
            public override Cyrodor.UI.Core.API.ViewModel.Model CreateViewModel(string key, Type viewModelType) => null;
        }

        /// <summary>
        /// Another app's listener, so the audio manager sees a second focus holder besides the
        /// focus manager.
        /// </summary>
        private class OtherApp : Java.Lang.Object, AudioManager.IOnAudioFocusChangeListener
        {
            public void OnAudioFocusChange(AudioFocus focusChange) { }
        }

        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets a fresh
        /// AudioManager.
        /// </summary>
        private readonly AudioManager audioManager = new AudioManager();
        private readonly AndroidApplicationContext context;

        public AudioAndroidTests()
        {
            FakeProvider.Install();
            // Code that asks the context for the audio service gets this instance, which the test
            // then drives directly.
            Context.SystemServices[Context.AudioService] = audioManager;
            context = new AndroidApplicationContext(new TestApplication());
        }

        [Fact]
        public void FocusTakenAndReturnedByAnotherAppIsReportedAndReleaseAbandonsIt()
        {
            var focus = new AudioFocusManagerAndroid(context);
            var states = new List<AudioFocusState>();
            focus.AudioFocusChanged += states.Add;

            Assert.True(focus.RequestFocus());
            var other = new OtherApp();
            audioManager.RequestAudioFocus(other, Stream.Music, AudioFocus.GainTransientMayDuck);
            audioManager.AbandonAudioFocus(other);
            audioManager.DispatchAudioFocusChange(AudioFocus.GainTransientMayDuck);
            focus.ReleaseFocus();

            // The other app's request is reported as LossTransientCanDuck, and the dispatched gain
            // as Gain; nothing else is reported.
            Assert.Equal(new[] { AudioFocusState.LossTransientCanDuck, AudioFocusState.Gain }, states);
            // ReleaseFocus must abandon the focus, so no listener holds it afterwards.
            Assert.Null(audioManager.FocusHolder);
        }

        [Fact]
        public void InvalidResponseForQueuedItemEndsTheItemsBeforeItAndReportsHttp404()
        {
            var (player, exoPlayer, first, second) = PlayTwoItems();
            var events = new List<string>();
            ErrorEvent error = null;
            player.Ended += (sender, item) => events.Add("ended " + item.Id);
            player.Error += (sender, e) => { events.Add("error"); error = e; };

            var dataSpec = new DataSpec(global::Android.Net.Uri.Parse(second.Url));
            // Only the second item's URL fails, while the first is ahead of it in the queue.
            exoPlayer.Fail(ExoPlaybackException.CreateForSource(new HttpDataSourceInvalidResponseCodeException(404, "Not Found", dataSpec)));

            // The first item ends before the error is raised, and only after that is the error for
            // the second item reported.
            Assert.Equal(new[] { "ended 1", "error" }, events);
            Assert.Equal(AudioErrorType.Http404, error.Type);
            Assert.Same(second, error.Item);
            // The failing item never played, so the position reported with the error is zero.
            Assert.Equal(TimeSpan.Zero, error.CurrentPosition);
            Assert.Empty(player.Queue);
            Assert.False(exoPlayer.PlayWhenReady);
        }

        [Fact]
        public void OtherSourceFailureIsADecodingErrorThatEndsEveryQueuedItem()
        {
            var (player, exoPlayer, first, second) = PlayTwoItems();
            var errors = new List<ErrorEvent>();
            var ended = new List<PlayableItem>();
            player.Error += (sender, e) => errors.Add(e);
            player.Ended += (sender, item) => ended.Add(item);

            // A plain Java exception as the source's cause, not an HTTP response error, so there
            // is no status code to map.
            exoPlayer.Fail(ExoPlaybackException.CreateForSource(new Java.Lang.Exception("unreadable")));

            Assert.Equal(AudioErrorType.Decoding, Assert.Single(errors).Type);
            Assert.Null(errors[0].Item);
            // With no failing item named, every queued item ends, in queue order.
            Assert.Equal(new[] { first, second }, ended);
        }

        private (AudioPlayerAndroid, SimpleExoPlayer, PlayableItem, PlayableItem) PlayTwoItems()
        {
            var player = new AudioPlayerAndroid(context, (IUIThreadQueue)Fake.Create(typeof(IUIThreadQueue)));
            // The field is looked up by name. If it were renamed, GetField would give null and
            // GetValue would throw NullReferenceException.
            var exoPlayer = (SimpleExoPlayer)typeof(AudioPlayerAndroid)
                .GetField("exoPlayer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(player);
            var first = new PlayableItem { Id = "1", Url = "http://media.invalid/1.mp3", PlayableItemType = PlayableItemType.Audio };
            var second = new PlayableItem { Id = "2", Url = "http://media.invalid/2.mp3", PlayableItemType = PlayableItemType.Audio };
            player.Add(first);
            player.Add(second);
            // Play comes after both adds, so the queue holds two items when a test makes the
            // player fail.
            player.Play();
            return (player, exoPlayer, first, second);
        }
    }
}
