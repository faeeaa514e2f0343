using System;
using System.Linq;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Cyrodor.Audio.Core.Route;
using Cyrodor.Audio.Core.Session;
using Cyrodor.Chromecast.Context;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using IVideoPlayerImp = Cyrodor.Video.Core.IVideoPlayerImp;
using VideoPlayerController = Cyrodor.Video.Core.VideoPlayerController;
using SyviRen.Core;
using SyviRen.Core.Ads;
using SyviRen.Core.Cast;
using SyviRen.Core.Component;
using SyviRen.Core.Errors;
using SyviRen.Core.Features;
using SyviRen.Core.Logging.Play;
using SyviRen.Core.Model;
using SyviRen.Core.Player;
using SyviRen.Core.Settings;
using SyviRen.Tests.UICore;
using Xunit;
using IAccount = SyviRen.Core.Accounts.IAccount;
using RepeatType = SyviRen.Core.Model.PlayerModel.SongQueueRepeatType;

namespace SyviRen.Tests.Core
{
    public class RepeatTests
    {
        private sealed class Provider : IMyServiceProvider
        {
            private readonly FakeProvider fakes = new FakeProvider();

            public object GetService(Type serviceType) =>
                serviceType == typeof(VideoPlayerController)
                    ? new VideoPlayerController((IVideoPlayerImp)Fake.Create(typeof(IVideoPlayerImp)))
                    : fakes.GetService(serviceType);

            public Scope GetServiceScope<TService>() where TService : class => Scope.Transient;
            public Scope GetServiceScope(Type serviceType) => Scope.Transient;
        }

        private static T F<T>() => (T)Fake.Create(typeof(T));

        private readonly SongQueue queue = new SongQueue();
        private readonly PlayerModel model;
        private readonly PlayerButtonManager buttons;

        public RepeatTests()
        {
            FakeProvider.Install();
            ServiceLocator.SetServiceProvider(new Provider());
            var uiThread = F<IUIThreadQueue>();
            var settings = new AppSettings(uiThread, new MemoryPreferences(), new ProductionBuild());
            model = new PlayerModel(uiThread, F<IAccount>(), F<IAlertMessage>(), F<IAppBackgroundManager>(), F<IAppRatingManager>(),
                new PlayerOnAudioFocusChangedBehavior(F<IAudioFocusManager>()), F<IAudioFocusManager>(), F<ISingManager>(),
                F<IFavoriteManager>(), F<ILogPlaySystem>(), F<IRemoteQuery>(), new PlayerOnRouteChangedBehavior(F<IRouteChangeDetector>()),
                queue, settings, F<IChromecastContext>(), F<IAdsManager>(), F<IFeatureService>(), F<ILimitedFeaturePopup>(),
                F<IDeviceId>(), F<IDLNAPlayerManager>(), F<ICastDeviceManager>());
            model.CurrentPlayer = model.VideoPlayer;
            buttons = new PlayerButtonManager(model, queue);
            queue.Load(new[] { "a", "b" }.Select(id => new KaraokeSong { ID = id }).ToList(), 1);
        }

        [Fact]
        public void RepeatModesCycle()
        {
            Assert.Equal(RepeatType.RepeatAll, model.GetNextSongQueueRepeatType(RepeatType.None));
            Assert.Equal(RepeatType.RepeatOneSong, model.GetNextSongQueueRepeatType(RepeatType.RepeatAll));
            Assert.Equal(RepeatType.None, model.GetNextSongQueueRepeatType(RepeatType.RepeatOneSong));
        }

        [Theory]
        [InlineData(RepeatType.None, "b")]
        [InlineData(RepeatType.RepeatAll, "a")]
        [InlineData(RepeatType.RepeatOneSong, "b")]
        public void TheLastSongEndingFollowsTheRepeatMode(RepeatType repeat, string next)
        {
            model.SongQueueRepeatState = repeat;

            buttons.OnPlayerStateChanged(PlayerState.Ended);

            Assert.Equal(next, queue.CurrentSong.ID);
        }
    }
}
