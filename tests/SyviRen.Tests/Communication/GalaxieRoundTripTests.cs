using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.galaxie.api.proto;
using Communication;
using Communication.ErrorLogger;
using Communication.ErrorLogger.ErrorLogs;
using Communication.Exceptions;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request;
using Communication.Galaxie.Request.Parameters;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Network;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;
using MobileAPI.Model;
using ProtoBuf;
using Xunit;
using GalaxieKey = Communication.Galaxie.Galaxie;

namespace SyviRen.Tests.Communication
{
    /// <summary>
    /// Drives the Galaxie client, wired by CommunicationFactory, against a protobuf server on
    /// 127.0.0.1.
    /// </summary>
    public sealed class GalaxieRoundTripTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly SimpleContainer container = new SimpleContainer(new SimpleContainerOptions { AllowOverriding = true, ResolveUnregisteredConcreteTypes = true });
        private readonly HttpClientFactory httpClientFactory;
        private readonly string baseUrl;
        private Func<HttpListenerContext, byte[], Task> handler;

        public GalaxieRoundTripTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            Task.Run(ServeAsync);

            Communicator.HttpsEnabled = false;
            var uiThread = new TestThreadQueue();
            httpClientFactory = new HttpClientFactory(new CyrodorThreads(uiThread, new TestThreadQueue()));
            container.Register<IUserPreference>(() => new MemoryPreference(), Scope.Singleton);
            container.Register<ISystemTimeProvider, DefaultSystemTimeProvider>(Scope.Singleton);
            container.Register<ILogsImpl, LogsImpl>(Scope.Transient);
            container.Register<IUIThreadQueue>(() => uiThread, Scope.Singleton);
            container.Register<IHttpClientFactory>(() => httpClientFactory, Scope.Singleton);
            container.Register<IServerConfig>(() => new TestServerConfig { ApiBase = $"127.0.0.1:{port}/" }, Scope.Singleton);
            container.Register<IErrorNotifier, TestErrorNotifier>(Scope.Singleton);
            ServiceLocator.SetServiceProvider(container);
            CommunicationFactory.Setup(container);
            container.Register<IPhoenixLogger, TestPhoenixLogger>(Scope.Singleton);
        }

        public void Dispose()
        {
            Communicator.HttpsEnabled = true;
            listener.Close();
        }

        [Fact]
        public async Task LogOnSendsTheCredentialsAndKeepsTheSessionTheServerAnswers()
        {
            handler = async (context, body) =>
            {
                var request = Serializer.Deserialize<LoginRequest>(new MemoryStream(body));
                Assert.Equal("/Login", context.Request.Url.AbsolutePath);
                Assert.Equal("application/x-protobuf", context.Request.ContentType);
                Assert.Equal("ana", request.user_pass_parameters.username);
                Assert.Equal("secret", request.user_pass_parameters.password);
                Assert.Equal("test-product", request.product.name);
                await Answer(context, new LoginResponse
                {
                    session = new GSession
                    {
                        token = "token-1",
                        duration_ms = 3600000,
                        account = new GAccount { subscription = new GSubscription() }
                    }
                });
            };
            var login = container.GetService<ILogin>();

            Session session = await Await(login.LogOnUser("ana", "secret"));

            Assert.Equal("token-1", session.Token);
            Assert.Equal("token-1", container.GetService<IGetSession>().SessionToken);
        }

        [Fact]
        public async Task AnErrorResponseFailsTheLogOnWithTheServersErrorType()
        {
            handler = (context, body) =>
            {
                context.Response.Headers.Add("Protobuf-Class", "ErrorResponse");
                return Answer(context, new GError { type = GError.Type.Enum.INVALID_CREDENTIALS, message = "Wrong password" });
            };

            var error = await Assert.ThrowsAsync<ErrorException>(() => Await(container.GetService<ILogin>().LogOnUser("ana", "wrong")));

            Assert.Equal(ErrorType.InvalidCredentials, error.Error.ErrorType);
            Assert.Equal("Wrong password", error.Error.Message);
        }

        [Fact]
        public async Task AServerFailureStatusBecomesHttpRequestFailed()
        {
            handler = (context, body) =>
            {
                context.Response.StatusCode = 503;
                context.Response.Close();
                return Task.CompletedTask;
            };

            var exception = await Assert.ThrowsAsync<GalaxieRequestException>(() => container.GetService<IGalaxieCommunicator>().SendAsync(new PingRequest()));

            Assert.Equal(ErrorType.HttpRequestFailed, exception.Error.ErrorType);
            Assert.Contains("503", exception.Error.Message);
        }

        [Fact]
        public async Task AServerThatDoesNotAnswerInTimeBecomesHttpTimeout()
        {
            var release = new TaskCompletionSource<bool>();
            handler = async (context, body) =>
            {
                await release.Task;
                context.Response.Close();
            };
            var communicator = container.GetService<IGalaxieCommunicator>();
            httpClientFactory.SetupClient<GalaxieKey>(new DefaultHttpClientSetup(baseUrl) { Timeout = TimeSpan.FromMilliseconds(300) });

            var exception = await Assert.ThrowsAsync<GalaxieRequestException>(() => communicator.SendAsync(new PingRequest()));
            release.SetResult(true);

            Assert.Equal(ErrorType.HttpTimeout, exception.Error.ErrorType);
        }

        private static async Task Answer(HttpListenerContext context, object message)
        {
            var stream = new MemoryStream();
            Serializer.NonGeneric.Serialize(stream, message);
            context.Response.ContentType = "application/x-protobuf";
            await context.Response.OutputStream.WriteAsync(stream.ToArray());
            context.Response.Close();
        }

        private static Task<T> Await<T>(Promise<T, Error> promise)
        {
            var completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            promise.OnThen += completion.SetResult;
            promise.OnOtherwise += error => completion.SetException(new ErrorException(error));
            return completion.Task.WaitAsync(TimeSpan.FromSeconds(20));
        }

        private async Task ServeAsync()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                var body = new MemoryStream();
                await context.Request.InputStream.CopyToAsync(body);
                _ = Task.Run(async () =>
                {
                    try
                    {
                        await handler(context, body.ToArray());
                    }
                    catch (Exception)
                    {
                        context.Response.StatusCode = 400;
                        context.Response.Close();
                    }
                });
            }
        }

        private sealed class ErrorException : Exception
        {
            public ErrorException(Error error) : base(error.Message) => Error = error;

            public Error Error { get; }
        }

        private sealed class PingRequest : BaseRequest
        {
            public override Exclusivity Exclusivity => Exclusivity.None;

            public override string Path => "GetServerInfo";

            public override SequentialType SequentialType => SequentialType.NotSequential;

            public override IExtensible GetData() => new GetServerInfoRequest();
        }

        private sealed class TestServerConfig : IServerConfig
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
            public string Product => "test-product";
            public IEnumerable<Feature> SupportedFeatures => Enumerable.Empty<Feature>();
            public long Timeout => 10;
        }

        private sealed class TestErrorNotifier : IErrorNotifier
        {
            public event Action<Error> OnError = _ => { };

            public void NotifyError(Error error) => OnError(error);
        }

        private sealed class TestPhoenixLogger : IPhoenixLogger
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

        /// <summary>
        /// Runs posted work on the thread pool; delayed work that is cancelled first never runs.
        /// </summary>
        private sealed class TestThreadQueue : IUIThreadQueue, IWorkerThreadQueue
        {
            private readonly List<Action> cancelled = new List<Action>();

            public int ThreadId => 0;
            public void Call(Action action) => action();
            public void Cancel(Action action) { lock (cancelled) cancelled.Add(action); }
            public bool IsOnSameThread() => true;
            public void Post(Action action) => Task.Run(action);
            public void Dispose() { }

            public void PostDelayed(Action action, long delayInMs)
            {
                lock (cancelled) cancelled.Remove(action);
                Task.Delay(TimeSpan.FromMilliseconds(delayInMs)).ContinueWith(_ =>
                {
                    lock (cancelled)
                    {
                        if (cancelled.Contains(action))
                        {
                            return;
                        }
                    }

                    action();
                });
            }
        }
    }
}
