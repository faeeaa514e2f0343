/*
 * Manages the client's login session and routes server requests through a nested request queue.
 * The log-on, guest-upgrade, agreement, marketing and receipt methods each take a request from the
 * factory, fill it from the server config and queue it on RequestManagerDelegate. A returned
 * Session is installed through OnNewSession, which notifies listeners and restarts a one-minute
 * timer that stamps and stores the last-event time. The delegate orders requests per sequence
 * type, merges pending requests of the same exclusivity, and asks this class (as ISessionProvider)
 * to inject a token. It retries by error kind and cancels results whose session id is stale.
 * Logging off reports the session duration, cancels queued sequences and bumps that id.
 */
using Newtonsoft.Json;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.Implementation.Request;
using SyviRen.Communication.Implementation.Request.Implementation;
using SyviRen.Communication.Implementation.Request.Parameters;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SyviRen.Communication.Implementation
{
    /// <summary>
    /// Serves as the log-on API, the session provider for its own request queue, and a facade over
    /// that queue. It owns the current Session object and the last-event timer.
    /// </summary>
    internal class SessionManager : API.ILogin, ISessionProvider, IRequestManager, API.IGetSession, IDisposable
    {
        /// <summary>
        /// Request queue. It serializes requests of the same sequence type, shares one pending
        /// promise between requests of the same exclusivity, and resends failed requests according
        /// to each request's retry rules.
        /// </summary>
        private class RequestManagerDelegate : IRequestManager
        {
            /// <summary>
            /// Head is the promise of the request currently being sent in a sequence. Tail is the
            /// last queued promise, which the next request of that type waits on.
            /// </summary>
            private class Pair
            {
                public Promise<DataModel, Error> Head { get; set; }

                public Promise<DataModel, Error> Tail { get; set; }
            }

            /// <summary>
            /// Holds at most one pending promise per exclusivity other than None. A later request
            /// of the same exclusivity gets that promise back while it is unresolved.
            /// </summary>
            private readonly IDictionary<BaseRequest.Exclusivity, Promise<DataModel, Error>> exclusivePromises =
                new Dictionary<BaseRequest.Exclusivity, Promise<DataModel, Error>>();

            /// <summary>
            /// Holds one Pair per sequence type. QueueRequest and CancelSequence index it directly,
            /// so a missing type would throw KeyNotFoundException.
            /// </summary>
            private readonly IDictionary<BaseRequest.SequentialType, Pair> sequentialPromises =
                new Dictionary<BaseRequest.SequentialType, Pair>();

            private readonly ISessionProvider sessionProvider;

            private readonly IWorkerThreadQueue workerThreadQueue;

            /// <summary>
            /// Starts as a no-op delegate. This keeps GetInvocationList in the add accessor and the
            /// invoke in NotifySessionLogOff from ever seeing null.
            /// </summary>
            private EventHandler onSessionLogOff = (d, s) => { };

            /// <summary>
            /// Stamped on every request SendRequest sends. Responses or errors that carry a
            /// different id are cancelled instead of delivered. LogOffSession increments it, so
            /// replies to pre-logoff requests are discarded.
            /// </summary>
            private int sessionId = 1;

            public RequestManagerDelegate(ISessionProvider sessionProvider, IWorkerThreadQueue workerThreadQueue)
            {
                this.workerThreadQueue = workerThreadQueue ?? throw new ArgumentNullException(nameof(workerThreadQueue));
                this.sessionProvider = sessionProvider ?? throw new ArgumentNullException(nameof(sessionProvider));

                // Casts the indices 0, 1, 2 and so on to SequentialType and gives each one a fresh
                // Pair whose Head and Tail are one already-fulfilled promise. This lets the first
                // queued request of that type start without waiting.
                for (var i = 0; i < typeof(BaseRequest.SequentialType).GetTypeInfo().DeclaredFields.Count(); ++i)
                {
                    this.CreateNewHead((BaseRequest.SequentialType)i);
                }
            }

            public event EventHandler OnSessionLogOff
            {
                add
                {
                    // Ignores a handler that is already subscribed, so it is invoked only once per
                    // logoff.
                    if (!this.onSessionLogOff.GetInvocationList().Contains(value))
                    {
                        this.onSessionLogOff += value;
                    }
                }
                remove
                {
                    this.onSessionLogOff -= value;
                }
            }

            /// <summary>
            /// Cancels the request running in the sequence, if it has not resolved, then starts a
            /// new chain. Requests already attached to the old tail stay attached to the old
            /// promises and are not cancelled here.
            /// </summary>
            public void CancelSequence(BaseRequest.SequentialType type)
            {
                var head = this.sequentialPromises[type].Head;
                if (!head.IsResolved())
                {
                    head.Cancel();
                }
                this.CreateNewHead(type);
            }

            /// <summary>
            /// Resets every sequence except None, forgets pending exclusive promises, bumps the
            /// session id and raises OnSessionLogOff, in that order. Listeners therefore see an
            /// already-cleared queue.
            /// </summary>
            public void LogOffSession()
            {
                for (var i = 0; i < typeof(BaseRequest.SequentialType).GetTypeInfo().DeclaredFields.Count(); ++i)
                {
                    var type = (BaseRequest.SequentialType)i;
                    // None is skipped because its Pair never advances past the initial fulfilled
                    // promise, so there is no running chain to cancel.
                    if (BaseRequest.SequentialType.None != type)
                    {
                        this.CancelSequence(type);
                    }
                }
                this.exclusivePromises.Clear();
                ++this.sessionId;
                this.NotifySessionLogOff();
            }

            /// <summary>
            /// Returns the promise for the request's result. If a request of the same exclusivity
            /// is still pending, the caller gets that promise and this request is never sent.
            /// Otherwise the request is scheduled to start when its sequence's current tail
            /// settles.
            /// </summary>
            public Promise<DataModel, Error> QueueRequest(BaseRequest request)
            {
                Promise<DataModel, Error> promise;
                var eclusivity = request.GetExclusivity();
                var sequentialType = request.GetSequentialType();
                this.exclusivePromises.TryGetValue(eclusivity, out promise);
                var pair = this.sequentialPromises[sequentialType];

                // A resolved exclusive promise is dropped, so a new request of that exclusivity is
                // actually sent rather than returning a stale result.
                if (null != promise && promise.IsResolved())
                {
                    this.exclusivePromises.Remove(eclusivity);
                    promise = null;
                }

                if (null == promise)
                {
                    promise = new Promise<DataModel, Error>();
                    // The request starts only after the previous request in its sequence fulfils.
                    // ChainRequest then marks it as the sequence head.
                    pair.Tail.OnThen += (model) => this.ChainRequest(request, promise);
                    pair.Tail.OnOtherwise += (error) =>
                    {
                        // When the predecessor fails, the sequence type decides whether this
                        // request still runs or fails with the predecessor's error without being
                        // sent.
                        if (BaseRequest.CanContinueOnSequenceFail(sequentialType))
                        {
                            this.ChainRequest(request, promise);
                        }
                        else
                        {
                            promise.Fail(error);
                        }
                    };
                    if (BaseRequest.Exclusivity.None != eclusivity)
                    {
                        this.exclusivePromises.Add(eclusivity, promise);
                    }
                    // Only real sequences advance the tail. None requests keep waiting on the
                    // initial fulfilled promise, so they do not wait on each other.
                    if (BaseRequest.SequentialType.None != sequentialType)
                    {
                        pair.Tail = promise;
                        // If this request fails while it is still the last one queued, the
                        // sequence restarts from a fulfilled head. Requests queued afterwards then
                        // run instead of inheriting the failure. A request that is no longer the
                        // tail leaves the chain alone.
                        promise.OnOtherwise += (error) =>
                        {
                            if (promise == this.sequentialPromises[sequentialType].Tail)
                            {
                                this.CreateNewHead(sequentialType);
                            }
                        };
                    }
                }

                // Hooked even when an exclusive promise is reused, so every request passed in is
                // freed once that shared promise settles.
                promise.OnAlways += request.Free;

                return promise;
            }

            private void ChainRequest(BaseRequest request, Promise<DataModel, Error> promise)
            {
                // Records the running promise as Head so that CancelSequence cancels the request
                // actually in flight.
                this.sequentialPromises[request.GetSequentialType()].Head = promise;
                this.SendRequest(request).ChainResultTo(promise);
            }

            private void CreateNewHead(BaseRequest.SequentialType type)
            {
                var promis = new Promise<DataModel, Error>();
                promis.Fulfill(new DataModel());
                this.sequentialPromises[type] = new Pair { Head = promis, Tail = promis };
            }

            private void NotifySessionLogOff()
            {
                this.onSessionLogOff(this, EventArgs.Empty);
            }

            /// <summary>
            /// Handles a retryable error. It records the failure on the request and, for session
            /// errors on session-dependent requests, expires the token the request used. It then
            /// resends after the request's retry delay, or at once when the delay is 0 or negative.
            /// The resend goes through SendRequest again, so a fresh token is injected.
            /// </summary>
            private void OnError(BaseRequest.Retry retry, BaseRequest request, Promise<DataModel, Error> promise)
            {
                request.FailedOn(retry);

                if (BaseRequest.Retry.OnSession == retry && request.IsSessionDependant())
                {
                    // ExpireSession ignores tokens other than the current one, so a late failure
                    // with an old token cannot expire a newer session.
                    this.sessionProvider.ExpireSession(request.Token);
                }

                var delay = request.GetTimeBetweenRetry(retry);
                if (0 < delay)
                {
                    this.workerThreadQueue.PostDelayed(() => this.SendRequest(request).ChainResultTo(promise), delay);
                }
                else
                {
                    this.SendRequest(request).ChainResultTo(promise);
                }
            }

            /// <summary>
            /// Sends one attempt and returns its promise. Session-dependent requests first wait for
            /// InjectSession to provide a token, and an injection failure fails the promise without
            /// sending.
            /// </summary>
            private Promise<DataModel, Error> SendRequest(BaseRequest baseRequest)
            {
                var promise = new Promise<DataModel, Error>();
                Promise<BaseRequest, Error> promise2;
                if (baseRequest.IsSessionDependant())
                {
                    promise2 = this.sessionProvider.InjectSession(baseRequest);
                }
                else
                {
                    promise2 = new Promise<BaseRequest, Error>();
                    promise2.Fulfill(baseRequest);
                }
                promise2.OnOtherwise += promise.Fail;

                promise2.OnThen += (request) =>
                {
                    // The current id is read when the request is sent, not when it was queued, so
                    // a request sent after a logoff carries the new id.
                    request.SessionId = this.sessionId;

                    var promise3 = request.Send();
                    promise3.OnThen += model =>
                    {
                        // If a logoff happened while the request was in flight, the ids differ and
                        // the result is cancelled instead of delivered.
                        if (this.sessionId == model.SessionId)
                        {
                            promise.Fulfill(model);
                        }
                        else
                        {
                            // Cancels it.
                            promise.Cancel();
                        }
                    };

                    promise3.OnOtherwise += error =>
                    {
                        if (this.sessionId == error.SessionId)
                        {
                            // Each known error kind is retried only when the request allows
                            // retries for that kind, through MustRetryOn. Any other combination
                            // fails the promise with the server's error.
                            if (ErrorType.InvalidSessionToken == error.ErrorType && request.MustRetryOn(BaseRequest.Retry.OnSession))
                            {
                                this.OnError(BaseRequest.Retry.OnSession, request, promise);
                            }
                            else if (ErrorType.DynamoDbLowThroughput == error.ErrorType && request.MustRetryOn(BaseRequest.Retry.OnDynamoDbError))
                            {
                                this.OnError(BaseRequest.Retry.OnDynamoDbError, request, promise);
                            }
                            else if (ErrorType.UnknownError == error.ErrorType && request.MustRetryOn(BaseRequest.Retry.OnAppUnknown))
                            {
                                this.OnError(BaseRequest.Retry.OnAppUnknown, request, promise);
                            }
                            else if (ErrorType.HttpRequestFailed == error.ErrorType && request.MustRetryOn(BaseRequest.Retry.OnHttpError))
                            {
                                this.OnError(BaseRequest.Retry.OnHttpError, request, promise);
                            }
                            else
                            {
                                promise.Fail(error);
                            }
                        }
                        else
                        {
                            // Cancels it.
                            promise.Cancel();
                        }
                    };
                };

                return promise;
            }
        }

        /// <summary>
        /// Idle limit. If at least two minutes have passed since the last event, a refresh ends the
        /// old session and starts a new one, and LogSessionEnd sends explicit event and current
        /// times.
        /// </summary>
        private static readonly TimeSpan OLD_SESSION_DELAY = TimeSpan.FromMinutes(2);

        /// <summary>
        /// Minimum wait between refresh attempts while the session is about to expire, applied
        /// after both success and failure.
        /// </summary>
        public const long EXPIRE_SOON_REFRESH_DELAY_IN_MINUTES = 1;

        /// <summary>
        /// Period of the last-event timer: 1000 × 60 = 60000 ms, one minute.
        /// </summary>
        public const long LAST_EVENT_UPDATE_RATE_MS = 1000 * 60;

        private readonly IRequestFactory requestFactory;

        private readonly RequestManagerDelegate requestManager;

        private readonly API.Service.IPhoenixLogger phoenixLogger;

        private readonly API.Parameters.IServerConfig serverConfig;

        private readonly ISystemTimeProvider timeProvider;

        private readonly IWorkerThreadQueue workerThreadQueue;

        private Action<Session> currentSessionRefreshedHandler = (d) => { };

        /// <summary>
        /// Token whose session end was already reported. It prevents LogSessionEnd from reporting
        /// the same session twice.
        /// </summary>
        private string lastSessionEndToken;

        /// <summary>
        /// Earliest time ShouldRefreshSession allows another refresh. It starts at the epoch zero,
        /// so the first expiring-soon check passes.
        /// </summary>
        private DateTime nextRefreshTime = CommunicationConstants.EPOCH_TIME_ZERO;

        /// <summary>
        /// Token of a session the server reported as not logged on. InitializeLogOnRequest sends it
        /// with the next log-on, and assigning a new Session clears it.
        /// </summary>
        private string oldSessionToken = "";

        private Action sessionLogOffHandler = () => { };

        private Session session;

        /// <summary>
        /// Set to now when a log-on or new-session refresh starts. The Session setter copies it
        /// into each installed session, and LogSessionEnd measures duration from it.
        /// </summary>
        private DateTime startTimeStamp;

        /// <summary>
        /// userPreference is only handed to the Session, which uses it when Retrieve and Store are
        /// called.
        /// </summary>
        public SessionManager(IRequestFactory requestFactory, Cyrodor.UI.Core.API.Utils.IUserPreference userPreference, ISystemTimeProvider timeProvider, IWorkerThreadQueue workerThreadQueue, API.Parameters.IServerConfig serverConfig, API.Service.IPhoenixLogger phoenixLogger)
        {
            if (null == userPreference)
            {
                throw new ArgumentNullException(nameof(userPreference));
            }
            this.requestFactory = requestFactory ?? throw new ArgumentNullException(nameof(requestFactory));
            this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
            this.workerThreadQueue = workerThreadQueue ?? throw new ArgumentNullException(nameof(workerThreadQueue));
            this.serverConfig = serverConfig ?? throw new ArgumentNullException(nameof(serverConfig));
            this.phoenixLogger = phoenixLogger ?? throw new ArgumentNullException(nameof(phoenixLogger));
            // Passes this as the ISessionProvider, so the queue calls back into InjectSession and
            // ExpireSession.
            this.requestManager = new RequestManagerDelegate(this, workerThreadQueue);
            this.Session = new Session(userPreference, timeProvider);
            this.Session.Retrieve();
        }

        /// <summary>
        /// Raised at the end of LogOff, after the session is invalidated. This is separate from the
        /// IRequestManager logoff event, which the queue raises earlier from LogOffSession.
        /// </summary>
        public event Action OnSessionLogOff
        {
            add
            {
                if (!this.sessionLogOffHandler.GetInvocationList().Contains(value))
                {
                    this.sessionLogOffHandler += value;
                }
            }
            remove
            {
                this.sessionLogOffHandler -= value;
            }
        }

        /// <summary>
        /// Raised by OnNewSession whenever a log-on, upgrade, refresh or receipt installs a new
        /// Session.
        /// </summary>
        public event Action<Session> OnSessionRefreshed
        {
            add
            {
                if (!this.currentSessionRefreshedHandler.GetInvocationList().Contains(value))
                {
                    this.currentSessionRefreshedHandler += value;
                }
            }
            remove
            {
                this.currentSessionRefreshedHandler -= value;
            }
        }

        /// <summary>
        /// Explicit interface event that forwards subscribers to the inner queue. It fires when
        /// LogOffSession runs, which includes the start of LogOff's end-of-session report.
        /// </summary>
        event EventHandler IRequestManager.OnSessionLogOff
        {
            add
            {
                this.requestManager.OnSessionLogOff += value;
            }
            remove
            {
                this.requestManager.OnSessionLogOff -= value;
            }
        }

        /// <summary>
        /// Stops the timer and clears the logger's session info, then reports the session end.
        /// Through LogSessionEnd it also cancels queued sequences.
        /// </summary>
        public virtual Promise<CyrodorVoid, Error> LogOff()
        {
            this.CancelTimer();

            this.phoenixLogger.SetSessionInfo(null);
            Promise<CyrodorVoid, Error> promise = new Promise<CyrodorVoid, Error>();
            // OnAlways means the session is invalidated and the returned promise fulfilled even if
            // the end report fails. LogOff itself never fails.
            this.LogSessionEnd(true).OnAlways += () =>
            {
                this.Session.Invalidate();
                this.sessionLogOffHandler();
                promise.Fulfill(null);
            };
            return promise;
        }

        /// <summary>
        /// Public refresh that always uses the non-priority request type.
        /// </summary>
        public virtual Promise<Session, Error> RefreshSession(bool forceNewSession)
        {
            return this.RefreshSession(forceNewSession, false);
        }

        SessionInfo API.IGetSession.SessionInfo => this.Session.SessionInfo;

        /// <summary>
        /// Assigning a session copies startTimeStamp into it and clears oldSessionToken. Every new
        /// session therefore starts without a pending old token.
        /// </summary>
        private Session Session
        {
            get
            {
                return this.session;
            }
            set
            {
                this.session = value;
                this.session.StartTimeStamp = this.startTimeStamp;
                this.oldSessionToken = "";
            }
        }

        /// <summary>
        /// On success the returned session replaces the current one before the caller's promise is
        /// fulfilled.
        /// </summary>
        public Promise<Session, Error> ApproveAgreements()
        {
            var service = this.ApproveAgreementsRequest();
            var promise = new Promise<Session, Error>();
            service.OnThen += newSession =>
            {
                this.OnNewSession(newSession);
                promise.Fulfill(newSession);
            };
            service.OnOtherwise += promise.Fail;
            return promise;
        }

        public Promise<Session, Error> CreateLogOnUser(string username, string password, string email)
        {
            var promise = new Promise<Session, Error>();
            this.PromiseUserPassLogOn(username, password, email, promise);
            return promise;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the matching token is expired. A failure from a request that used an older token
        /// leaves the current session alone.
        /// </summary>
        public void ExpireSession(string token)
        {
            if (this.Session.Token == token)
            {
                this.Session.Expired();
            }
        }

        /// <summary>
        /// The OnThen handler is added before the queue result is chained in, so the upgraded
        /// session is installed through OnNewSession on success.
        /// </summary>
        public Promise<GuestUpgradeAppleAnswer, Error> GuestUpgradeToApple(string accessToken)
        {
            var request = (GuestUpgradeToAppleRequest)this.requestFactory.Get(BaseRequest.RequestType.GuestUpgradeApple);
            request.Parameter = new GuestUpgradeToAppleParameter { AccessToken = accessToken };
            request.SupportedFeatures = this.serverConfig.SupportedFeatures;

            var pro = this.requestManager.QueueRequest(request);
            var resultPromise = new Promise<GuestUpgradeAppleAnswer, Error>();
            resultPromise.OnThen += answer =>
            { this.OnNewSession(answer.Session); };
            pro.ChainResultTo<GuestUpgradeAppleAnswer, Error>(resultPromise);
            return resultPromise;
        }

        public Promise<GuestUpgradeFacebookAnswer, Error> GuestUpgradeToFacebook(string accessToken)
        {
            var request = (GuestUpgradeToFacebookRequest)this.requestFactory.Get(BaseRequest.RequestType.GuestUpgradeFacebook);
            request.Parameter = new GuestUpgradeToFacebookParameter { AccessToken = accessToken };
            request.SupportedFeatures = this.serverConfig.SupportedFeatures;

            var pro = this.requestManager.QueueRequest(request);
            var resultPromise = new Promise<GuestUpgradeFacebookAnswer, Error>();
            resultPromise.OnThen += answer =>
            { this.OnNewSession(answer.Session); };
            pro.ChainResultTo<GuestUpgradeFacebookAnswer, Error>(resultPromise);
            return resultPromise;
        }

        /// <summary>
        /// Uses HookSessionPromise, so the new session is installed before the returned promise is
        /// fulfilled.
        /// </summary>
        public Promise<Session, Error> GuestUpgradeToUserPass(string email, string password)
        {
            var request = (GuestUpgradeToUserPassRequest)this.requestFactory.Get(BaseRequest.RequestType.GuestUpgradeUserPass);
            request.Parameter = new GuestUpgradeToUserPassParameter
            {
                UserName = email,
                Password = password
            };
            request.SupportedFeatures = this.serverConfig.SupportedFeatures;

            var pro = this.requestManager.QueueRequest(request);
            var resultPromise = new Promise<Session, Error>();
            pro.ChainResultTo<Session, Error>(resultPromise);
            return this.HookSessionPromise(resultPromise);
        }

        /// <summary>
        /// True once a refresh failed with UserNotLoggedOn and until a new session is installed.
        /// </summary>
        public bool HasAOldSessionToken()
        {
            return !string.IsNullOrEmpty(this.oldSessionToken);
        }

        /// <summary>
        /// Sets the current token on a request before it is sent. The session is refreshed first
        /// when it is invalid, expired, or expiring soon and the throttle has passed.
        /// </summary>
        public Promise<BaseRequest, Error> InjectSession(BaseRequest request)
        {
            Promise<BaseRequest, Error> promise = new Promise<BaseRequest, Error>();
            Promise<Session, Error> service;
            if (!this.Session.IsValid() || this.Session.IsExpired() || this.ShouldRefreshSession())
            {
                // Requests in the Session sequence use the priority refresh type. They are flagged
                // through RefreshSession's second argument.
                service = this.RefreshSession(false, (BaseRequest.SequentialType.Session == request.GetSequentialType()));
            }
            else
            {
                service = new Promise<Session, Error>();
                service.Fulfill(this.Session);
            }
            service.OnOtherwise += (Error error) =>
            {
                // If the refresh fails but the current session is still valid and unexpired (for
                // example the expiring-soon case), the existing token is used rather than failing
                // the request.
                if (!this.Session.IsValid() || this.Session.IsExpired())
                {
                    promise.Fail(error);
                }
                else
                {
                    request.Token = this.Session.Token;
                    promise.Fulfill(request);
                }
            };
            service.OnThen += (Session answer) =>
            {
                request.Token = answer.Token;
                promise.Fulfill(request);
            };
            return promise;
        }

        public bool IsSessionValid()
        {
            return this.Session.IsValid();
        }

        public Promise<Session, Error> LogOnApple(string accessToken)
        {
            var promise = new Promise<Session, Error>();
            this.PromiseLogOnApple(accessToken, promise);
            return promise;
        }

        public Promise<Session, Error> LogOnFacebook(string accessToken)
        {
            Promise<Session, Error> promise = new Promise<Session, Error>();
            this.PromiseLogOnFacebook(accessToken, promise);
            return promise;
        }

        public Promise<Session, Error> LogOnGuestMode(string guestID)
        {
            Promise<Session, Error> promise = new Promise<Session, Error>();
            this.PromiseGuestModeLogOn(guestID, promise);
            return promise;
        }

        public Promise<Session, Error> LogOnUser(string username, string password)
        {
            Promise<Session, Error> promise = new Promise<Session, Error>();
            this.PromiseUserPassLogOn(username, password, promise);
            return promise;
        }

        public Promise<Session, Error> LogOnUserDevice()
        {
            var promise = new Promise<Session, Error>();
            this.PromiseUserDeviceLogOn(promise);
            return promise;
        }

        public Promise<Session, Error> SendMarketingPreferences(IEnumerable<MailingListInfo> infos)
        {
            var service = this.SendMarketingPreferencesRequest(infos);
            var promise = new Promise<Session, Error>();
            service.OnThen += newSession =>
            {
                this.OnNewSession(newSession);
                promise.Fulfill(newSession);
            };
            service.OnOtherwise += promise.Fail;
            return promise;
        }

        /// <summary>
        /// Both receipt paths queue a subscription request and install the session it returns.
        /// </summary>
        public Promise<Session, Error> ValidateAndroidReceipt(string purchaseData, string purchaseSignature)
        {
            return this.ValidateReceipt(this.CreatePlayStoreSubscription(purchaseData, purchaseSignature));
        }

        public Promise<Session, Error> ValidateiOSReceipt(string purchaseData)
        {
            return this.ValidateReceipt(this.CreateAppStoreSubscription(purchaseData));
        }

        /// <summary>
        /// The explicit IRequestManager members forward straight to the inner queue, so outside
        /// callers share its sequences and session id.
        /// </summary>
        Promise<DataModel, Error> IRequestManager.QueueRequest(BaseRequest request)
        {
            return this.requestManager.QueueRequest(request);
        }

        void IRequestManager.CancelSequence(BaseRequest.SequentialType type)
        {
            this.requestManager.CancelSequence(type);
        }

        void IRequestManager.LogOffSession()
        {
            this.requestManager.LogOffSession();
        }

        /// <summary>
        /// Stops the timer and replaces both handlers with no-ops, dropping all subscribers. The
        /// inner queue and the current Session are left as they are.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.CancelTimer();
                this.currentSessionRefreshedHandler = (d) => { };
                this.sessionLogOffHandler = () => { };
            }
        }

        private Promise<Session, Error> AppleLogOn(string accessToken)
        {
            var request = (LogOn)this.requestFactory.Get(BaseRequest.RequestType.LogOn);
            request.LogOnParameter = new LogOnAppleParameter
            {
                AuthorizationCode = accessToken
            };

            request.SupportedFeatures = this.serverConfig.SupportedFeatures;

            return this.InitializeLogOnRequest(request);
        }

        private Promise<Session, Error> ApproveAgreementsRequest()
        {
            var request = (ApproveAgreements)this.requestFactory.Get(BaseRequest.RequestType.ApproveAgreements);
            var token = this.requestManager.QueueRequest(request);
            var result = new Promise<Session, Error>();
            token.ChainResultTo(result);
            return result;
        }

        /// <summary>
        /// Removes the pending OnTimerFinished post, which stops the self-rescheduling last-event
        /// loop.
        /// </summary>
        private void CancelTimer()
        {
            this.workerThreadQueue.Cancel(this.OnTimerFinished);
        }

        private Promise<Session, Error> CreateAppStoreSubscription(string purchaseData)
        {
            var request = (CreateAppStoreSubscription)this.requestFactory.Get(BaseRequest.RequestType.CreateAppStoreSubscription);
            request.Parameter = new AppStoreParameter { PurchaseData = purchaseData };
            request.SupportedFeatures = this.serverConfig.SupportedFeatures;

            var token = this.requestManager.QueueRequest(request);
            var result = new Promise<Session, Error>();
            token.ChainResultTo(result);
            return result;
        }

        private Promise<Session, Error> CreateGuestModeLogOn(string uniqueGuestID)
        {
            var request = (LogOn)this.requestFactory.Get(BaseRequest.RequestType.LogOn);
            request.LogOnParameter = new LogOnGuestModeParameter { UniqueGuestID = uniqueGuestID };

            request.SupportedFeatures = this.serverConfig.SupportedFeatures;

            return this.InitializeLogOnRequest(request);
        }

        private Promise<Session, Error> CreatePlayStoreSubscription(string purchaseData, string purchaseSignature)
        {
            var request = (CreatePlayStoreSubscription)this.requestFactory.Get(BaseRequest.RequestType.CreatePlayStoreSubscription);
            request.Parameter = new PlayStoreParameter
            {
                PurchaseData = purchaseData,
                Signature = purchaseSignature
            };
            request.SupportedFeatures = this.serverConfig.SupportedFeatures;

            var token = this.requestManager.QueueRequest(request);
            var result = new Promise<Session, Error>();
            token.ChainResultTo(result);
            return result;
        }

        private Promise<Session, Error> CreateUserDeviceLogOn()
        {
            var request = (LogOn)this.requestFactory.Get(BaseRequest.RequestType.LogOn);
            // The device log-on sends no fields of its own. It relies on the DeviceId and other
            // common fields set by InitializeLogOnRequest.
            request.LogOnParameter = new LogOnUserDeviceParameter
            {
            };

            request.SupportedFeatures = this.serverConfig.SupportedFeatures;

            return this.InitializeLogOnRequest(request);
        }

        private Promise<Session, Error> CreateUserPassLogOn(string username, string password, string email)
        {
            var request = (LogOn)this.requestFactory.Get(BaseRequest.RequestType.LogOn);
            request.LogOnParameter = new LogOnUserPassCreateParameter
            {
                Email = email,
                Username = username,
                Password = password
            };

            request.SupportedFeatures = this.serverConfig.SupportedFeatures;

            return this.InitializeLogOnRequest(request);
        }

        private Promise<Session, Error> FacebookLogOn(string accessToken)
        {
            var request = (LogOn)this.requestFactory.Get(BaseRequest.RequestType.LogOn);
            request.LogOnParameter = new LogOnFacebookParameter
            {
                AccessToken = accessToken
            };

            request.SupportedFeatures = this.serverConfig.SupportedFeatures;

            return this.InitializeLogOnRequest(request);
        }

        /// <summary>
        /// Wraps a session promise so that a success installs the session through OnNewSession
        /// before the wrapper fulfils. Failures pass through unchanged.
        /// </summary>
        private Promise<Session, Error> HookSessionPromise(Promise<Session, Error> sessionPromise)
        {
            var promise = new Promise<Session, Error>();
            sessionPromise.OnThen += newSession =>
            {
                this.OnNewSession(newSession);
                promise.Fulfill(newSession);
            };
            sessionPromise.OnOtherwise += promise.Fail;
            return promise;
        }

        /// <summary>
        /// Fills the fields shared by all log-on kinds, queues the request and converts the queue's
        /// DataModel result to a Session promise.
        /// </summary>
        private Promise<Session, Error> InitializeLogOnRequest(LogOn request)
        {
            request.Platform = this.serverConfig.Platform;
            request.Product = this.serverConfig.Product;
            request.ClientApp = this.serverConfig.ClientApp;
            request.ClientTime = this.timeProvider.Now();
            request.Language = this.serverConfig.Language;
            request.DeviceId = this.serverConfig.DeviceId;
            // Usually empty. After a UserNotLoggedOn refresh error, it carries the token of the
            // lost session.
            request.OldSessionToken = this.oldSessionToken;
            request.SupportedFeatures = this.serverConfig.SupportedFeatures;

            var token = this.requestManager.QueueRequest(request);
            var promise = new Promise<Session, Error>();
            token.ChainResultTo(promise);
            return promise;
        }

        /// <summary>
        /// Reports the current session's duration at most once per token. It returns a promise that
        /// fulfils when the report succeeds or when nothing needs reporting. When fromLogOff is
        /// true it also logs the queue off, whether or not a report is sent.
        /// </summary>
        private Promise<CyrodorVoid, Error> LogSessionEnd(bool fromLogOff)
        {
            var request = false;
            var promise = new Promise<CyrodorVoid, Error>();
            if (this.Session.IsValid() && !Equals(this.Session.Token, this.lastSessionEndToken))
            {
                var lastEvent = this.Session.LastEventTimeStamp;
                // Start times earlier than the epoch zero are clamped to it. For example, a start
                // of 10:00 with a last event at 10:25 gives a Duration of 25 minutes.
                var comparedStartTime = 0 <= DateTime.Compare(this.Session.StartTimeStamp, CommunicationConstants.EPOCH_TIME_ZERO) ?
                    this.Session.StartTimeStamp : CommunicationConstants.EPOCH_TIME_ZERO;
                var timeSpan = lastEvent - comparedStartTime;
                var now = this.timeProvider.Now();
                // A last event earlier than the start gives a negative span. Nothing is reported
                // in that case, and the token is not recorded as ended.
                if (TimeSpan.Zero <= timeSpan)
                {
                    // Recorded before queueing, so a second call for the same token skips the
                    // report even while the first report is pending.
                    this.lastSessionEndToken = this.Session.Token;
                    var request2 = (LogSessionEnd)this.requestFactory.Get(BaseRequest.RequestType.LogSessionEnd);
                    request2.Token = this.Session.Token;
                    request2.Duration = timeSpan;
                    // If now is 10:30 and the last event was 10:25, the 5-minute gap is at least 2
                    // minutes, so both times are sent. A gap of 1 minute sends only the Duration.
                    if (OLD_SESSION_DELAY <= now - lastEvent)
                    {
                        request2.CurrentTime = now;
                        request2.EventTime = lastEvent;
                    }
                    // Logging the queue off before queueing means the report waits on fresh
                    // sequence heads and is stamped with the new session id. The logoff's
                    // cancellation and id bump therefore do not discard it.
                    if (fromLogOff)
                    {
                        this.requestManager.LogOffSession();
                    }
                    var t = this.requestManager.QueueRequest(request2);
                    t.OnThen += model =>
                    {
                        promise.Fulfill(null);
                    };
                    t.OnOtherwise += promise.Fail;
                    request = true;
                }
            }
            // No report is needed, but a logoff still resets the queue, and the promise is
            // fulfilled at once.
            if (!request)
            {
                if (fromLogOff)
                {
                    this.requestManager.LogOffSession();
                }

                promise.Fulfill(null);
            }
            return promise;
        }

        /// <summary>
        /// Installs the session, which also copies startTimeStamp and clears oldSessionToken. It
        /// then updates the logger, notifies refresh listeners, and restarts the timer, which
        /// immediately stamps and stores the last event.
        /// </summary>
        private void OnNewSession(Session newSession)
        {
            this.Session = newSession;
            this.phoenixLogger.SetSessionInfo(this.Session.SessionInfo);
            this.currentSessionRefreshedHandler(this.Session);
            this.StartTimer();
        }

        /// <summary>
        /// Decides how a failed refresh affects the session. The returned promise settles once any
        /// resulting logoff completes, so the caller fails its own promise only after that.
        /// </summary>
        private Promise<CyrodorVoid, Error> OnRefreshSessionTokenError(Error error)
        {
            Promise<CyrodorVoid, Error> promise = null;
            switch(error.ErrorType)
            {
                case ErrorType.UserNotLoggedOn:
                    // The token is saved before LogOff. LogOff only invalidates the session and
                    // does not assign a new one, so the saved token survives until the next log-on
                    // sends it.
                    this.oldSessionToken = this.Session.Token;
                    promise = this.LogOff();
                    break;
                // These errors keep the current session. Nothing is logged off, and the caller
                // simply fails.
                case ErrorType.CurrentProfileIdWasDeleted:
                case ErrorType.CurrentProfileIdWasReset:
                case ErrorType.DynamoDbLowThroughput:
                case ErrorType.HttpRequestFailed:
                case ErrorType.Maintenance:
                    break;
                    
                default:
                    promise = this.LogOff();
                    break;
            }
            
            // An already-fulfilled promise is returned so the caller's OnAlways has something to
            // wait on in the no-logoff cases.
            if (null == promise)
            {
                promise = new Promise<CyrodorVoid, Error>();
                promise.Fulfill(null);
            }

            return promise;
        }

        /// <summary>
        /// Stamps the last event and reposts itself every 60000 ms until CancelTimer removes it.
        /// </summary>
        private void OnTimerFinished()
        {
            this.UpdateLastEvent();
            this.workerThreadQueue.PostDelayed(this.OnTimerFinished, LAST_EVENT_UPDATE_RATE_MS);
        }

        /// <summary>
        /// Each log-on path records its start time before queueing. OnNewSession later copies that
        /// time into the session through the Session setter.
        /// </summary>
        private void PromiseGuestModeLogOn(string uniqueGuestID, Promise<Session, Error> promise)
        {
            this.startTimeStamp = this.timeProvider.Now();
            var service = this.CreateGuestModeLogOn(uniqueGuestID);
            this.HookSessionPromise(service).ChainResultTo(promise);
        }

        private void PromiseLogOnApple(string accessToken, Promise<Session, Error> promise)
        {
            this.startTimeStamp = this.timeProvider.Now();
            var service = this.AppleLogOn(accessToken);
            // The handler is added before chaining, so the session is installed on success.
            // Failures reach the caller's promise directly through ChainResultTo.
            service.OnThen += (Session newSession) =>
            {
                this.OnNewSession(newSession);
            };
            service.ChainResultTo(promise);
        }

        private void PromiseLogOnFacebook(string accessToken, Promise<Session, Error> promise)
        {
            this.startTimeStamp = this.timeProvider.Now();
            var service = this.FacebookLogOn(accessToken);
            service.OnThen += (newSession) =>
            {
                this.OnNewSession(newSession);
            };
            service.ChainResultTo(promise);
        }

        /// <summary>
        /// Sends the refresh request and, on either outcome, delays the next expiring-soon refresh
        /// by one minute. On failure, OnRefreshSessionTokenError may log the user off before the
        /// caller's promise fails.
        /// </summary>
        private void PromiseRefreshSessionToken(bool usePriotaryCall, bool isNewSession, Promise<Session, Error> promise)
        {
            var service = this.RefreshSessionToken(isNewSession, usePriotaryCall);

            service.OnThen += (newSession) =>
            {
                this.OnNewSession(newSession);
                this.nextRefreshTime = this.timeProvider.Now().AddMinutes(EXPIRE_SOON_REFRESH_DELAY_IN_MINUTES);
                promise.Fulfill(newSession);
            };

            service.OnOtherwise += (error) =>
            {
                this.nextRefreshTime = this.timeProvider.Now().AddMinutes(EXPIRE_SOON_REFRESH_DELAY_IN_MINUTES);
                // The caller's promise fails only after any logoff triggered by the error has
                // finished.
                this.OnRefreshSessionTokenError(error).OnAlways += () => promise.Fail(error);
            };
        }

        private void PromiseUserDeviceLogOn(Promise<Session, Error> promise)
        {
            this.startTimeStamp = this.timeProvider.Now();
            var service = this.CreateUserDeviceLogOn();
            this.HookSessionPromise(service).ChainResultTo(promise);
        }

        private void PromiseUserPassLogOn(string username, string password, Promise<Session, Error> promise)
        {
            this.startTimeStamp = this.timeProvider.Now();
            var service = this.UserPassLogOn(username, password);
            this.HookSessionPromise(service).ChainResultTo(promise);
        }

        private void PromiseUserPassLogOn(string username, string password, string email, Promise<Session, Error> promise)
        {
            this.startTimeStamp = this.timeProvider.Now();
            var service = this.CreateUserPassLogOn(username, password, email);
            HookSessionPromise(service).ChainResultTo(promise);
        }

        /// <summary>
        /// Fails with NoValidSession when there is nothing to refresh. A forced refresh, or an idle
        /// gap of two minutes or more (last event 10:00, now 10:03 gives 3 minutes), first reports
        /// the old session's end and then requests a new session. Otherwise only the token is
        /// refreshed.
        /// </summary>
        private Promise<Session, Error> RefreshSession(bool forceNewSession, bool usePriotaryCall)
        {
            var promise = new Promise<Session, Error>();
            if (!this.Session.IsValid())
            {
                promise.Fail(new Error { ErrorType = ErrorType.NoValidSession, Message = "There's no session to refresh" });
                return promise;
            }

            // We must check if we need to end the last session and create a new one.
            if (forceNewSession || OLD_SESSION_DELAY <= this.timeProvider.Now() - this.Session.LastEventTimeStamp)
            {
                // The new session's start time and last event are set only after the end report
                // settles, so the report uses the old session's times.
                this.LogSessionEnd(false).OnAlways += () =>
                {
                    this.startTimeStamp = this.timeProvider.Now();

                    this.UpdateLastEvent();

                    this.PromiseRefreshSessionToken(usePriotaryCall, true, promise);
                };
            }
            else
            {
                this.PromiseRefreshSessionToken(usePriotaryCall, false, promise);
            }

            return promise;
        }

        private Promise<Session, Error> RefreshSessionToken(bool newSession, bool usePriotaryCall)
        {
            var promise = new Promise<Session, Error>();
            // The priority refresh type is chosen only for requests in the Session sequence,
            // through InjectSession.
            var type = usePriotaryCall ? BaseRequest.RequestType.LoginRefreshProprietary : BaseRequest.RequestType.LoginRefresh;
            var request = (LoginRefresh)this.requestFactory.Get(type);
            request.OldToken = this.Session.Token;
            request.Language = this.serverConfig.Language;
            // True asks the server for a new session rather than a renewed token for the same
            // session.
            request.NewSession = newSession;
            request.ClientTime = this.timeProvider.Now();
            request.SupportedFeatures = this.serverConfig.SupportedFeatures;

            var token = this.requestManager.QueueRequest(request);
            token.ChainResultTo(promise);
            return promise;
        }

        private Promise<Session, Error> SendMarketingPreferencesRequest(IEnumerable<MailingListInfo> infos)
        {
            var request = (SendMarketingCommunicationPreferences)this.requestFactory.Get(BaseRequest.RequestType.SendMarketingCommunicationPreferences);
            request.MailingListInfos = infos;
            
            var token = this.requestManager.QueueRequest(request);
            var result = new Promise<Session, Error>();
            token.ChainResultTo(result);
            return result;
        }

        /// <summary>
        /// Refreshes early only when the session says it will expire soon and at least one minute
        /// has passed since the last refresh attempt.
        /// </summary>
        private bool ShouldRefreshSession()
        {
            return this.Session.WillExpireSoon() && this.nextRefreshTime <= this.timeProvider.Now();
        }

        /// <summary>
        /// Cancels any pending tick first, so repeated calls keep a single timer loop. It then
        /// stamps the last event immediately instead of waiting a full minute.
        /// </summary>
        private void StartTimer()
        {
            this.CancelTimer();
            this.workerThreadQueue.PostDelayed(this.OnTimerFinished, LAST_EVENT_UPDATE_RATE_MS);
            this.UpdateLastEvent();
        }

        /// <summary>
        /// Stores the session after each stamp, so the last-event time is persisted through the
        /// user preference store.
        /// </summary>
        private void UpdateLastEvent()
        {
            this.Session.LastEventTimeStamp = this.timeProvider.Now();
            this.Session.Store();
        }

        private Promise<Session, Error> UserPassLogOn(string username, string password)
        {
            var request = (LogOn)this.requestFactory.Get(BaseRequest.RequestType.LogOn);
            request.LogOnParameter = new LogOnUserPassParameter
            {
                Username = username,
                Password = password
            };

            request.SupportedFeatures = this.serverConfig.SupportedFeatures;

            return this.InitializeLogOnRequest(request);
        }

        /// <summary>
        /// Installs the session returned by a receipt request before fulfilling the caller, in the
        /// same way as HookSessionPromise.
        /// </summary>
        private Promise<Session, Error> ValidateReceipt(Promise<Session, Error> requestPromise)
        {
            var promise = new Promise<Session, Error>();
            requestPromise.OnThen += newSession =>
            {
                this.OnNewSession(newSession);
                promise.Fulfill(newSession);
            };
            requestPromise.OnOtherwise += promise.Fail;
            return promise;
        }
    }
}
