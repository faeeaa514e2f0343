using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Com.Connectsdk.Device;
using Com.Connectsdk.Discovery;
using Android.Gms.Cast;
using Android.OS;
using AndroidX.MediaRouter.Media;
using Com.Connectsdk.Service;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Cyrodor.Chromecast.Context;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Android.API.Service;
using SyviRen.Core.Cast;
using SyviRen.Core.Model;
using SyviRen.Core.Player;
using SyviRen.Core.Setup;
using SyviRen.Tests.Core;
using SyviRen.Tests.UICore;
using VeldaVo.Discovery;
using Xunit;

namespace SyviRen.Tests.Player
{
    /// <summary>
    /// Casting as the app joins it: the cast device manager's DLNA discovery and connection over the
    /// ConnectSDK stand-in with one renderer on the network, its Cast routes and sessions over the
    /// Google Cast stand-in with one receiver, and the player model that follows it.
    /// </summary>
    public class CastTests
    {
        private static T F<T>() => (T) Fake.Create(typeof(T));

        /// <summary>
        /// A renderer on the network and the player model on the cast device manager, with the song whose play
        /// link the backend (which the renderer reads the media's length from) serves or not.
        /// </summary>
        private static PlayerModel RendererAndModel(GalaxieServer.Server server, string deviceId, string songId, out CastDeviceManager castDeviceManager, out SongQueue songQueue)
        {
            FakeProvider.Install();
            server.Start();
            DiscoveryService.InitDiscovery(null);
            DiscoveryManager.Instance.AddDevice(new ConnectableDevice(deviceId, "Living room singcast", new StandInRenderer()));
            var dlnaPlayerManager = new DLNAPlayerManager();
            castDeviceManager = new CastDeviceManager(F<IChromecastManager>(), dlnaPlayerManager, new ReconnectionManager(new MemoryPreferences()));
            songQueue = new SongQueue();
            var model = Players.Model(songQueue, dlnaPlayerManager, castDeviceManager);
            model.OnCreate();
            model.CurrentSong = new KaraokeSong { ID = songId, Name = songId };
            model.CurrentPlayInfo = new KaraokePlayInfo { SongId = songId, PlayLink = server.Url + "media/" + songId + "/Amix" };
            return model;
        }

        private static GalaxieServer.Server Backend() => new GalaxieServer.Server(GalaxieServer.Catalogue.Load(Path.Combine(AppContext.BaseDirectory, "catalogue.json")));

        /// <summary>Runs the casting steps and gives the lines the device logged under its tag, the tag left out.</summary>
        private static string[] Logged(string tag, Action steps)
        {
            var log = new StringWriter();
            var console = Console.Out;
            Console.SetOut(log);
            try
            {
                steps();
            }
            finally
            {
                Console.SetOut(console);
            }
            return log.ToString().Split('\n').Where(line => line.StartsWith(tag)).Select(line => line.Substring(tag.Length).Trim()).ToArray();
        }

        [Fact]
        public void PickingAFoundRendererMovesTheSongThereAndThePlayerButtonsReachIt()
        {
            using var server = Backend();
            var model = RendererAndModel(server, "uuid:tv", "k01", out var castDeviceManager, out var songQueue);
            var link = model.CurrentPlayInfo.PlayLink;
            var logged = Logged("I/dlna-renderer: ", () =>
            {
                castDeviceManager.StartDiscovery();
                Assert.Equal(CastState.DevicesAvailable, castDeviceManager.CastState);
                castDeviceManager.Connect("uuid:tv");
                for (var wait = Stopwatch.StartNew(); model.CurrentPlayer != model.DLNAPlayer && wait.ElapsedMilliseconds < 5000;)
                {
                    Thread.Sleep(20);
                }
                var buttons = new PlayerButtonManager(model, songQueue);
                buttons.OnPlay();
                model.CurrentPlayer.SeekTo(30000);

                castDeviceManager.Disconnect();
                Assert.Same(model.VideoPlayer, model.CurrentPlayer);
            });

            Assert.Equal(CastingType.None, model.CastingType);
            // The song was paused on the phone, so it is paused on the renderer until Play.
            Assert.Equal(new[] { "load " + link, "pause", "play", "seek 30000" }, logged);
        }

        [Fact]
        public void ASongTheRendererCannotLoadIsThePlayersErrorAndPlayLoadsItAgain()
        {
            using var server = Backend();
            // The backend serves no media for a song it does not know.
            var model = RendererAndModel(server, "uuid:tv2", "k99", out var castDeviceManager, out var songQueue);
            var link = model.CurrentPlayInfo.PlayLink;
            var logged = Logged("I/dlna-renderer: ", () =>
            {
                castDeviceManager.StartDiscovery();
                castDeviceManager.Connect("uuid:tv2");
                // The player's own posts to the UI thread run here.
                for (var wait = Stopwatch.StartNew(); model.DLNAPlayer.State != PlayerState.Error && wait.ElapsedMilliseconds < 5000; Thread.Sleep(20))
                {
                    foreach (var posted in Fake.Posted.ToArray().Where(action => action?.Target == model.DLNAPlayer)) posted();
                }
                Assert.Same(model.DLNAPlayer, model.CurrentPlayer);
                Assert.Equal(PlayerState.Error, model.CurrentPlayer.State);
                new PlayerButtonManager(model, songQueue).OnPlay();
                castDeviceManager.Disconnect();
            });

            Assert.Equal(new[] { "load " + link, "load " + link }, logged);
        }

        [Fact]
        public void PickingTheCastReceiverPlaysTheSongThereOnItsClockAndDisconnectingBringsItBack()
        {
            FakeProvider.Install();
            // The receiver reads the media's length from the backend that serves the play link.
            using var server = Backend();
            server.Start();
            var link = server.Url + "media/k01/Amix";
            DiscoveryService.InitDiscovery(null);
            var route = new MediaRouter.RouteInfo("cast:tv", "Den TV", CastMediaControlIntent.CategoryForRemotePlayback());
            MediaRouter.GetInstance(null).AddRoute(route);
            var chromecastContext = new ChromecastContext(new AndroidApplicationContext(null));
            new ChromecastAppIdInitializer(new ProductionBuild(), chromecastContext).InitChromecast();
            var dlnaPlayerManager = new DLNAPlayerManager();
            var castDeviceManager = new CastDeviceManager(new ChromecastManager(F<IActivityService>(), chromecastContext),
                dlnaPlayerManager, new ReconnectionManager(new MemoryPreferences()));
            var model = Players.Model(new SongQueue(), dlnaPlayerManager, castDeviceManager, chromecastContext);
            model.OnCreate();
            model.CurrentSong = new KaraokeSong { ID = "k01", Name = "Summer on Paper" };
            model.CurrentPlayInfo = new KaraokePlayInfo { SongId = "k01", PlayLink = link };
            string[] logged;
            try
            {
                logged = Logged("I/cast-receiver: ", () =>
                {
                    castDeviceManager.StartDiscovery();
                    Assert.Equal("Den TV", Assert.Single(castDeviceManager.Devices).Name);
                    castDeviceManager.Connect("cast:tv");
                    Assert.Equal(CastingType.Chromecast, model.CastingType);
                    model.CurrentPlayer.SeekTo(30000);
                    model.CurrentPlayer.Play();
                    Thread.Sleep(400);
                    Looper.PumpMain();
                    Assert.Equal(PlayerState.Playing, model.CurrentPlayer.State);
                    Assert.InRange(model.CurrentPlayer.CurrentTime, 30200, 32000);

                    castDeviceManager.Disconnect();
                    Assert.Equal(CastState.NotConnected, chromecastContext.CastState);
                });
            }
            finally
            {
                MediaRouter.GetInstance(null).RemoveRoute(route);
            }

            Assert.Same(model.VideoPlayer, model.CurrentPlayer);
            // The song was paused on the phone, so it is loaded paused on the receiver until Play.
            Assert.Equal(new[] { "load " + link + " at 0 ms, paused", "seek 30000", "play", "stop" }, logged);
        }
    }
}
