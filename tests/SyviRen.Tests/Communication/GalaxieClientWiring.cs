/*
 * Wires the Galaxie client for tests over plain HTTP. Setup registers the test doubles in the
 * given container: in-memory preferences, a server config pointing at apiBase, thread-pool-backed
 * thread queues, an error notifier and a logger that discards everything. It then installs the
 * container as the global service provider and lets CommunicationFactory add its own
 * registrations. Await turns the client's Promise callbacks into a Task with a 20-second limit,
 * faulting it with ErrorException on error. Setup changes process-wide static state (HttpsEnabled,
 * ServiceLocator), so it must run before the client is used.
 */
using System;
using System.Collections.Generic;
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
using MobileAPI.Model;

namespace SyviRen.Tests.Communication
{
    /// <summary>The Galaxie client wired by CommunicationFactory as the app wires it, over plain HTTP to apiBase.</summary>
    internal static class GalaxieClientWiring
    {
        public static HttpClientFactory Setup(SimpleContainer container, string apiBase, string product)
        {
            // The flag is static, so HTTPS stays off for the whole test process, not only for this
            // container.
            Communicator.HttpsEnabled = false;
            // This one UI queue instance is handed both to the HTTP client factory (through
            // CyrodorThreads) and to the IUIThreadQueue registration, so both post to the same
            // queue; the worker queue is a separate instance.
            var uiThread = new TestThreadQueue();
            var httpClientFactory = new HttpClientFactory(new CyrodorThreads(uiThread, new TestThreadQueue()));
            container.Register<IUserPreference>(() => new MemoryPreference(), Scope.Singleton);
            container.Register<ISystemTimeProvider, DefaultSystemTimeProvider>(Scope.Singleton);
            container.Register<ILogsImpl, LogsImpl>(Scope.Transient);
            container.Register<IUIThreadQueue>(() => uiThread, Scope.Singleton);
            container.Register<IHttpClientFactory>(() => httpClientFactory, Scope.Singleton);
            container.Register<IServerConfig>(() => new TestServerConfig { ApiBase = apiBase, Product = product }, Scope.Singleton);
            container.Register<IErrorNotifier, TestErrorNotifier>(Scope.Singleton);
            // The locator is set before CommunicationFactory.Setup runs, so anything that setup
            // resolves through ServiceLocator already finds the registrations above.
            ServiceLocator.SetServiceProvider(container);
            CommunicationFactory.Setup(container);
            container.Register<IPhoenixLogger, TestPhoenixLogger>(Scope.Singleton);
            return httpClientFactory;
        }

        /// <summary>
        /// The task completes with the value passed to OnThen, or faults with ErrorException when
        /// OnOtherwise fires. RunContinuationsAsynchronously keeps awaiting test code from running
        /// inline inside the promise's callback. WaitAsync faults the returned task with
        /// TimeoutException if neither callback fires within 20 seconds.
        /// </summary>
        public static Task<T> Await<T>(Promise<T, Error> promise)
        {
            var completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            promise.OnThen += completion.SetResult;
            promise.OnOtherwise += error => completion.SetException(new ErrorException(error));
            return completion.Task.WaitAsync(TimeSpan.FromSeconds(20));
        }

        /// <summary>
        /// Carries the original Error so a test can assert on it after catching; the exception
        /// message is the error's message.
        /// </summary>
        public sealed class ErrorException : Exception
        {
            public ErrorException(Error error) : base(error.Message) => Error = error;

            public Error Error { get; }
        }

        /// <summary>
        /// A fixed device identity for requests; only ApiBase and Product vary, taken from Setup's
        /// arguments.
        /// </summary>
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
            public string Product { get; set; }
            public IEnumerable<Feature> SupportedFeatures => Enumerable.Empty<Feature>();
            public long Timeout => 10;
        }

        private sealed class TestErrorNotifier : IErrorNotifier
        {
            /// <summary>
            /// The event starts with an empty handler, so NotifyError can raise it even when
            /// nothing has subscribed.
            /// </summary>
            public event Action<Error> OnError = _ => { };

            public void NotifyError(Error error) => OnError(error);
        }

        private sealed class TestPhoenixLogger : IPhoenixLogger
        {
            public void Log(ILogInfo logInfo) { }

            public void SetSessionInfo(SessionInfo sessionInfo) { }
        }

        /// <summary>
        /// Edit returns the same object, so every Set call takes effect at once and ApplyChanges
        /// has nothing left to commit.
        /// </summary>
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

            /// <summary>
            /// A missing key yields defaultValue. A stored value is cast to T, so reading it with a
            /// getter of another type throws InvalidCastException; for example, SetInt("n", 1)
            /// followed by GetBool("n", false) throws.
            /// </summary>
            private T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var value) ? (T)value : defaultValue;
        }

        /// <summary>
        /// Runs posted work on the thread pool; delayed work that is cancelled first never runs.
        /// </summary>
        private sealed class TestThreadQueue : IUIThreadQueue, IWorkerThreadQueue
        {
            /// <summary>
            /// Holds delegates cancelled through Cancel. It is locked on every access because
            /// Cancel, PostDelayed and the delayed continuations can run on different threads.
            /// </summary>
            private readonly List<Action> cancelled = new List<Action>();

            public int ThreadId => 0;
            /// <summary>
            /// Call runs the action inline on the caller's thread, which matches IsOnSameThread
            /// always answering true. Post hands the action to the thread pool with no ordering
            /// between posts.
            /// </summary>
            public void Call(Action action) => action();
            /// <summary>
            /// Cancel only records the delegate. It has an effect only on PostDelayed work whose
            /// delay has not yet elapsed; plain Post work is never checked.
            /// </summary>
            public void Cancel(Action action) { lock (cancelled) cancelled.Add(action); }
            public bool IsOnSameThread() => true;
            public void Post(Action action) => Task.Run(action);
            public void Dispose() { }

            /// <summary>
            /// Matching uses delegate equality, so a different delegate to the same method and
            /// target counts as the same action. Re-posting clears one earlier cancel mark so the
            /// new run can happen; an action cancelled twice keeps one mark and stays cancelled.
            /// </summary>
            public void PostDelayed(Action action, long delayInMs)
            {
                lock (cancelled) cancelled.Remove(action);
                Task.Delay(TimeSpan.FromMilliseconds(delayInMs)).ContinueWith(_ =>
                {
                    lock (cancelled)
                    {
                        // The mark is checked only after the delay, so a Cancel at any time before
                        // the delay expires suppresses the run.
                        if (cancelled.Contains(action))
                        {
                            return;
                        }
                    }

                    // The action runs outside the lock, so a slow action does not block Cancel or
                    // PostDelayed calls from other threads.
                    action();
                });
            }
        }
    }
}
