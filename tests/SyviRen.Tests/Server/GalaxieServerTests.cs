using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Communication;
using Communication.ErrorLogger;
using Communication.ErrorLogger.ErrorLogs;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using Cyrodor.UI.Android.API.Graphic;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Network;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;
using GalaxieServer;
using MobileAPI.Model;
using Xunit;
using static SyviRen.Tests.Communication.GalaxieClientWiring;

namespace SyviRen.Tests.Server
{
    /// <summary>The program's Galaxie client, wired by CommunicationFactory, against the backend stand-in.</summary>
    public sealed class GalaxieServerTests : IDisposable
    {
        /// <summary>
        /// The catalogue is read from the test output folder, so catalogue.json has to sit next to
        /// the test assembly.
        /// </summary>
        private readonly GalaxieServer.Server server = new GalaxieServer.Server(Catalogue.Load(Path.Combine(AppContext.BaseDirectory, "catalogue.json")));
        /// <summary>
        /// Overriding is allowed so a test can register its own implementation over the wiring's,
        /// as the party-mix test does, and concrete types nobody registered are still built on
        /// request.
        /// </summary>
        private readonly SimpleContainer container = new SimpleContainer(new SimpleContainerOptions { AllowOverriding = true, ResolveUnregisteredConcreteTypes = true });

        public GalaxieServerTests()
        {
            server.Start();
            SyviRen.Tests.Communication.GalaxieClientWiring.Setup(container, server.Url.Substring("http://".Length) + "api/", "karaoke");
        }

        public void Dispose()
        {
            // HttpsEnabled is static on Communicator and so shared by every test in the process;
            // setting it to true here leaves it set for whatever runs next.
            Communicator.HttpsEnabled = true;
            server.Dispose();
        }

        private IQueries Queries => container.GetService<IQueries>();

        /// <summary>
        /// Logs on with the registered account; GalaxieClientWiring.Await turns the client's call
        /// into a Task the tests can await.
        /// </summary>
        private Task<Session> LogOn() => Await(container.GetService<ILogin>().LogOnUser("singer@example.com", "la-la-la"));

        [Fact]
        public async Task LogOn_WithTheRegisteredPassword_OpensASessionForThatAccount()
        {
            var session = await LogOn();

            Assert.False(string.IsNullOrEmpty(session.Token));
            Assert.Equal(session.Token, container.GetService<IGetSession>().SessionToken);
            Assert.Equal("singer@example.com", session.Account.Email);
        }

        [Fact]
        public async Task LogOn_WithAWrongPassword_FailsWithInvalidCredentials()
        {
            var error = await Assert.ThrowsAsync<ErrorException>(() => Await(container.GetService<ILogin>().LogOnUser("singer@example.com", "wrong")));

            Assert.Equal(ErrorType.InvalidCredentials, error.Error.ErrorType);
        }

        [Fact]
        public async Task Search_FindsTheSongsWhoseTitleHoldsTheText()
        {
            await LogOn();

            // A page size of 10 holds all three matches in one page, and the expected titles are
            // in alphabetical order.
            var result = await Await(Queries.Search("summer", SearchType.KaraokeSong, SearchField.Title, new PaginatedListOption { PageSize = 10 }));

            var titles = Titles(result.PaginatedLists.Single());
            Assert.Equal(new[] { "Electric Summer", "Summer on Paper", "Summer Soul Revue" }, titles);
        }

        [Fact]
        public async Task KaraokeGetList_IsFilteredSortedAndPaged()
        {
            await LogOn();
            var option = new PaginatedListOption { PageSize = 5, SortCriteria = SortCriteria.Popularity };

            // With 5 per page the 15 matching songs make three pages, so the first reports
            // HasNext. Pages are counted from zero, so the next page reads CurrentPage 1 and
            // starts with the sixth most popular song.
            var first = await Await(Queries.KaraokeGetList("pop", null, null, option));
            var second = (await Await(Queries.ChangePage(ChangePageAction.Next, new[] { first }))).Lists.Single();

            Assert.Equal(15, first.NbrResult);
            Assert.True(first.HasNext);
            Assert.Equal(new[] { "Summer on Paper", "Midnight Parade", "Neon Heartbeat", "Noche de faroles", "Lanterns in the Rain" }, Titles(first));
            Assert.Equal(1, second.CurrentPage);
            Assert.Equal("Electric Summer", Titles(second).First());
        }

        [Fact]
        public async Task SetLikeStatus_ChangesTheFavouritesReadNext()
        {
            await LogOn();
            var option = new PaginatedListOption { PageSize = 10 };

            // The like and the reset bracket the two reads, so the first favourites list shows k07
            // alone and the second, read after Unspecified, is empty.
            await Await(Queries.SetLikeStatus(LikeableType.KaraokeSong, "k07", LikeStatus.Liked));
            var liked = await Await(Queries.GetFavorites(new[] { LikeableType.KaraokeSong }, LikeStatus.Liked, option));
            await Await(Queries.SetLikeStatus(LikeableType.KaraokeSong, "k07", LikeStatus.Unspecified));
            var unliked = await Await(Queries.GetFavorites(new[] { LikeableType.KaraokeSong }, LikeStatus.Liked, option));

            Assert.Equal(new[] { "Thunder Road Home" }, Titles(liked));
            Assert.Empty(unliked.Items);
        }

        [Fact]
        public async Task KaraokeGetPartyMixesByIds_GivesTheMixWithItsSongsAndItsColours()
        {
            // The app's Android side turns the colours it reads into its own.
            container.Register<IColorTransform, ColorTransform>(Scope.Singleton);
            await LogOn();

            // The mix's gradient colours come through the IColorTransform registered at the start
            // of this test.
            var mix = (await Await(Queries.KaraokeGetPartyMixesByIds(new[] { "pm1" }, null, null))).KaraokePartyMixes.Single();

            Assert.Equal("Road Trip Singalong", mix.Name);
            Assert.Equal(5, mix.SongList.Count);
            Assert.Equal(2, mix.Gradient.ColorList.Count);
        }

        [Fact]
        public async Task ANewAccountHasTheFreePlansAdsAndIsAskedForTheAgreementsUntilItApprovesThem()
        {
            var login = container.GetService<ILogin>();
            // Each step acts on the session the step before left, so the order matters. The
            // upgrade sets both flags, the approval clears the agreements flag, and the marketing
            // preferences clear the mailing-list one.
            var guest = await Await(login.LogOnGuestMode("guest-1"));
            var created = await Await(login.GuestUpgradeToUserPass("new@example.com", "secret"));
            var approved = await Await(login.ApproveAgreements());
            var chosen = await Await(login.SendMarketingPreferences(new[] { new MailingListInfo { MailingList = MailingListType.GalaxieNewsletter } }));

            Assert.Contains(Feature.AdsBanner, guest.Account.Features);
            Assert.Contains(Feature.AdsPreroll, created.Account.Features);
            Assert.DoesNotContain(Feature.MyHistory, created.Account.Features);
            Assert.Equal(SessionProperties.None, guest.SessionProperties);
            Assert.Equal(SessionProperties.AgreementsApprovalRequired | SessionProperties.MailingListSelectionRequired, created.SessionProperties);
            Assert.Equal(SessionProperties.MailingListSelectionRequired, approved.SessionProperties);
            Assert.Equal(SessionProperties.None, chosen.SessionProperties);
        }

        /// <summary>
        /// Every item's Data is cast to KaraokeSong, so a list holding any other kind of item would
        /// throw InvalidCastException here.
        /// </summary>
        private static string[] Titles(PaginatedList list) => list.Items.Select(i => ((KaraokeSong)i.Data).Name).ToArray();
    }
}
