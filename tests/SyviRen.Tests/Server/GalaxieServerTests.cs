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
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Network;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;
using GalaxieServer;
using MobileAPI.Model;
using Xunit;

namespace SyviRen.Tests.Server
{
    /// <summary>The program's Galaxie client, wired by CommunicationFactory, against the backend stand-in.</summary>
    public sealed class GalaxieServerTests : IDisposable
    {
        private readonly GalaxieServer.Server server = new GalaxieServer.Server(Catalogue.Load(Path.Combine(AppContext.BaseDirectory, "catalogue.json")));
        private readonly SimpleContainer container = new SimpleContainer(new SimpleContainerOptions { AllowOverriding = true, ResolveUnregisteredConcreteTypes = true });

        public GalaxieServerTests()
        {
            server.Start();
            Communicator.HttpsEnabled = false;
            var uiThread = new PoolThreadQueue();
            container.Register<IUserPreference>(() => new MemoryPreference(), Scope.Singleton);
            container.Register<ISystemTimeProvider, DefaultSystemTimeProvider>(Scope.Singleton);
            container.Register<ILogsImpl, LogsImpl>(Scope.Transient);
            container.Register<IUIThreadQueue>(() => uiThread, Scope.Singleton);
            container.Register<IHttpClientFactory>(() => new HttpClientFactory(new CyrodorThreads(uiThread, new PoolThreadQueue())), Scope.Singleton);
            container.Register<IServerConfig>(() => new ServerConfig { ApiBase = server.Url.Substring("http://".Length) + "api/" }, Scope.Singleton);
            container.Register<IErrorNotifier, ErrorNotifier>(Scope.Singleton);
            ServiceLocator.SetServiceProvider(container);
            CommunicationFactory.Setup(container);
            container.Register<IPhoenixLogger, NoPhoenixLogger>(Scope.Singleton);
        }

        public void Dispose()
        {
            Communicator.HttpsEnabled = true;
            server.Dispose();
        }

        private IQueries Queries => container.GetService<IQueries>();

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

            var result = await Await(Queries.Search("summer", SearchType.KaraokeSong, SearchField.Title, new PaginatedListOption { PageSize = 10 }));

            var titles = Titles(result.PaginatedLists.Single());
            Assert.Equal(new[] { "Electric Summer", "Summer on Paper", "Summer Soul Revue" }, titles);
        }

        [Fact]
        public async Task KaraokeGetList_IsFilteredSortedAndPaged()
        {
            await LogOn();
            var option = new PaginatedListOption { PageSize = 5, SortCriteria = SortCriteria.Popularity };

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

            await Await(Queries.SetLikeStatus(LikeableType.KaraokeSong, "k07", LikeStatus.Liked));
            var liked = await Await(Queries.GetFavorites(new[] { LikeableType.KaraokeSong }, LikeStatus.Liked, option));
            await Await(Queries.SetLikeStatus(LikeableType.KaraokeSong, "k07", LikeStatus.Unspecified));
            var unliked = await Await(Queries.GetFavorites(new[] { LikeableType.KaraokeSong }, LikeStatus.Liked, option));

            Assert.Equal(new[] { "Thunder Road Home" }, Titles(liked));
            Assert.Empty(unliked.Items);
        }

        private static string[] Titles(PaginatedList list) => list.Items.Select(i => ((KaraokeSong)i.Data).Name).ToArray();

        private static Task<T> Await<T>(Promise<T, Error> promise)
        {
            var completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            promise.OnThen += completion.SetResult;
            promise.OnOtherwise += error => completion.SetException(new ErrorException(error));
            return completion.Task.WaitAsync(TimeSpan.FromSeconds(20));
        }

        private sealed class ErrorException : Exception
        {
            public ErrorException(Error error) : base(error.Message) => Error = error;

            public Error Error { get; }
        }

        private sealed class ServerConfig : IServerConfig
        {
            public string ClientVersion => "1.0";
            public string DeviceId => "device-1";
            public string DeviceModel => "test";
            public string OsType => "android";
            public string OsVersion => "14";
            public string ApiBase { get; set; }
            public string ClientApp => "test-app";
            public string Language => "en";
            public PlatformType Platform => default;
            public string Product => "karaoke";
            public IEnumerable<Feature> SupportedFeatures => Enumerable.Empty<Feature>();
            public long Timeout => 10;
        }

        private sealed class ErrorNotifier : IErrorNotifier
        {
            public event Action<Error> OnError = _ => { };

            public void NotifyError(Error error) => OnError(error);
        }

        private sealed class NoPhoenixLogger : IPhoenixLogger
        {
            public void Log(ILogInfo logInfo) { }

            public void SetSessionInfo(SessionInfo sessionInfo) { }
        }

        private sealed class MemoryPreference : IUserPreference, IUserPreferenceEditor
        {
            private readonly Dictionary<string, object> values = new Dictionary<string, object>();

            public IUserPreferenceEditor Edit() => this;
            public bool ApplyChanges() => true;
            public bool GetBool(string key, bool defaultValue) => Get(key, defaultValue);
            public DateTime GetDate(string key, DateTime defaultValue) => Get(key, defaultValue);
            public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
            public string GetString(string key, string defaultValue) => Get(key, defaultValue);
            public void RemoveValue(string key) => values.Remove(key);
            public void SetBool(string key, bool value) => values[key] = value;
            public void SetDate(string key, DateTime value) => values[key] = value;
            public void SetInt(string key, int value) => values[key] = value;
            public void SetString(string key, string value) => values[key] = value;

            private T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var value) ? (T)value : defaultValue;
        }

        /// <summary>Runs posted work on the thread pool; delayed work is dropped (no session refresh timer).</summary>
        private sealed class PoolThreadQueue : IUIThreadQueue, IWorkerThreadQueue
        {
            public int ThreadId => 0;
            public void Call(Action action) => action();
            public void Cancel(Action action) { }
            public bool IsOnSameThread() => true;
            public void Post(Action action) => Task.Run(action);
            public void PostDelayed(Action action, long delayInMs) { }
            public void Dispose() { }
        }
    }
}
