/*
 * Starts an HttpListener on a free loopback port, wires the Galaxie client to it through
 * GalaxieClientWiring.Setup, and lets each test put in the handler that ServeAsync calls for
 * incoming requests. Tests then call the login service or the communicator. They check what the
 * server received (path, content type, protobuf fields) and how a normal answer, an error body, a
 * failure status or a late reply reaches the caller. The handler field is state shared between the
 * test and the serve loop, so it must be set before the request is sent. Dispose sets
 * Communicator.HttpsEnabled to true and closes the listener, which ends the serve loop.
 */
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
using static SyviRen.Tests.Communication.GalaxieClientWiring;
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
        /// <summary>
        /// Read by ServeAsync each time a request arrives, so the request gets the handler the test
        /// set last; a test that never sets it gets a 400 from the catch in ServeAsync.
        /// </summary>
        private Func<HttpListenerContext, byte[], Task> handler;

        public GalaxieRoundTripTests()
        {
            // Port 0 lets the system pick a free port; the probe is stopped at once so the
            // HttpListener below can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener requires a prefix that ends in "/".
            baseUrl = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            // Runs for the life of the fixture without being awaited; it stops when the listener
            // is closed.
            Task.Run(ServeAsync);

            // The client is given host, port and path without a scheme; the product name given
            // here is the one the log-on test expects in request.product.name.
            httpClientFactory = GalaxieClientWiring.Setup(container, $"127.0.0.1:{port}/", "test-product");
        }

        public void Dispose()
        {
            // The flag is static, so it outlives this instance; the assembly runs tests one at a
            // time, so no other test sees it changed mid-run.
            Communicator.HttpsEnabled = true;
            // Closing makes the pending GetContextAsync throw, which ends ServeAsync.
            listener.Close();
        }

        [Fact]
        public async Task LogOnSendsTheCredentialsAndKeepsTheSessionTheServerAnswers()
        {
            // An assertion that fails in here throws inside the serve task and becomes a 400
            // answer, so the log-on fails instead of reporting the assertion message.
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
            // The answer holds no e-mail (as for a guest): it reads as the protocol gives it, empty.
            Assert.Equal("", session.Account.Email);
        }

        [Fact]
        public async Task AnInfiniteSubscriptionReadsAsUnlimitedRemainingTime()
        {
            handler = (context, body) => Answer(context, new LoginResponse
            {
                session = new GSession { token = "token-1", duration_ms = 3600000, account = new GAccount { subscription = new GSubscription { infinite = true } } }
            });

            Session session = await Await(container.GetService<ILogin>().LogOnUser("ana", "secret"));

            // A subscription flagged infinite carries no end time; the test expects it to read as
            // TimeSpan.MaxValue rather than as a computed duration.
            Assert.Equal(TimeSpan.MaxValue, session.Account.SubscriptionRemainingTime);
        }

        [Fact]
        public async Task AnErrorResponseFailsTheLogOnWithTheServersErrorType()
        {
            handler = (context, body) =>
            {
                // The header tells the client that the body is a GError and not a LoginResponse;
                // the test expects the error type to map to ErrorType.InvalidCredentials with the
                // server's message kept.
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
                // A bare 503 with no body; the test expects the status code to appear in the error
                // message.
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
            // Holds the handler so that no reply arrives before the 300 ms timeout; it is released
            // after the send fails so the handler can finish and close its response.
            var release = new TaskCompletionSource<bool>();
            handler = async (context, body) =>
            {
                await release.Task;
                context.Response.Close();
            };
            var communicator = container.GetService<IGalaxieCommunicator>();
            // The communicator is resolved before the client is set up again with the short
            // timeout; the test relies on the new setup applying to the next send.
            httpClientFactory.SetupClient<GalaxieKey>(new DefaultHttpClientSetup(baseUrl) { Timeout = TimeSpan.FromMilliseconds(300) });

            var exception = await Assert.ThrowsAsync<GalaxieRequestException>(() => communicator.SendAsync(new PingRequest()));
            release.SetResult(true);

            Assert.Equal(ErrorType.HttpTimeout, exception.Error.ErrorType);
        }

        /// <summary>
        /// NonGeneric.Serialize writes by the runtime type, so one helper serves both LoginResponse
        /// and GError; the content type is set before the body is written, and Close sends the
        /// reply.
        /// </summary>
        private static async Task Answer(HttpListenerContext context, object message)
        {
            var stream = new MemoryStream();
            Serializer.NonGeneric.Serialize(stream, message);
            context.Response.ContentType = "application/x-protobuf";
            await context.Response.OutputStream.WriteAsync(stream.ToArray());
            context.Response.Close();
        }

        /// <summary>
        /// Reads each request body in full before dispatching, then runs the handler on its own
        /// task. This lets a handler that waits, as in the timeout test, block only its own request
        /// and not the accept loop.
        /// </summary>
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
                    // Any failure to accept, including the one caused by closing the listener,
                    // ends the loop.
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
                        // Any exception from the handler, a failed assertion among them, becomes a
                        // 400 so the client still gets an answer.
                        context.Response.StatusCode = 400;
                        context.Response.Close();
                    }
                });
            }
        }

        /// <summary>
        /// A minimal request to the "GetServerInfo" path with an empty GetServerInfoRequest body.
        /// It has no exclusivity and is not sequential, so the communicator can be exercised
        /// without logging on.
        /// </summary>
        private sealed class PingRequest : BaseRequest
        {
            public override Exclusivity Exclusivity => Exclusivity.None;

            public override string Path => "GetServerInfo";

            public override SequentialType SequentialType => SequentialType.NotSequential;

            public override IExtensible GetData() => new GetServerInfoRequest();
        }
    }
}
