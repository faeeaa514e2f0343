/*
 * Manages the client's login session with the Galaxie server and routes every server request
 * through one queue. The public log-on, upgrade, refresh and log-off calls each build a request,
 * queue it through the nested RequestManagerDelegate, and install any returned session through
 * OnNewSession. Shared state ties these together: the current Session (persisted with Store and
 * Retrieve), startTimeStamp set before each log-on, oldSessionToken sent with the next log-on, and
 * nextRefreshTime throttling expire-soon refreshes. A repeating UI-queue timer stamps the
 * session's last event time, and the gap since that stamp decides whether a refresh starts a new
 * session. Queued requests run per sequence in order, and session-dependent ones get their token
 * from InjectSession just before sending.
 */
namespace Communication.Galaxie {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Communication.Exceptions;
    using Communication.Galaxie.Model;
    using Communication.Galaxie.Request;
    using Communication.Galaxie.Request.Implementation;
    using Communication.Galaxie.Request.Parameters;
    using MobileAPI.Model;
    using Cyrodor.UI.Core.API.Threading;
    using Cyrodor.UI.Core.API.Utils.Time;
    using Cyrodor.UI.Core.API.Utils;
    using IPhoenixLogger = Communication.ErrorLogger.IPhoenixLogger;

    internal class SessionManager : ILogin, ISessionProvider, IRequestManager, IGetSession, IDisposable {
        #region Constants

        /// <summary>
        /// A gap of at least this long between the session's last recorded event and now makes
        /// RefreshSession ask for a new session, and makes LogSessionEnd add the current and event
        /// times to its report.
        /// </summary>
        private static readonly TimeSpan OLD_SESSION_DELAY = TimeSpan.FromMinutes(2);
        /// <summary>
        /// After each refresh attempt, whether it succeeds or fails, nextRefreshTime is moved this
        /// many minutes ahead, so ShouldRefreshSession cannot trigger another expire-soon refresh
        /// before then.
        /// </summary>
        public const long EXPIRE_SOON_REFRESH_DELAY_IN_MINUTES = 1;

        /// <summary>
        /// Period of the UI-queue timer in milliseconds; each tick stamps LastEventTimeStamp and
        /// stores the session, so while the timer runs the stamp is at most about one minute old.
        /// </summary>
        public const long LAST_EVENT_UPDATE_RATE_MS = 60000;

        #endregion

        #region Fields

        private readonly IPhoenixLogger phoenixLogger;

        private readonly RequestManagerDelegate requestManager;

        private readonly IServerConfig serverConfig;

        private readonly ISystemTimeProvider timeProvider;

        private readonly IUIThreadQueue uiThread;

        /// <summary>
        /// Starts as an empty lambda so invoking it needs no null check, and GetInvocationList in
        /// the add accessor always has a delegate to inspect.
        /// </summary>
        private Action<Session> currentSessionRefreshedHandler = _ => { };

        /// <summary>
        /// Token of the session whose end was last reported; LogSessionEnd sends no second report
        /// for the same token.
        /// </summary>
        private string lastSessionEndToken;

        /// <summary>
        /// Starts at the epoch so the first expire-soon check is not held back by the throttle.
        /// </summary>
        private DateTime nextRefreshTime = CommunicationConstants.EPOCH_TIME_ZERO;

        /// <summary>
        /// Set to the current token when a refresh fails with UserNotLoggedOn;
        /// InitializeLogOnRequest sends it as OldSessionToken. The Session setter clears it on
        /// every assignment.
        /// </summary>
        private string oldSessionToken = "";

        /// <summary>
        /// Read and written through the Session property, whose setter also stamps startTimeStamp
        /// and clears oldSessionToken.
        /// </summary>
        private Session session;

        private Action sessionLogOffHandler = () => { };

        /// <summary>
        /// Set to the current time before each log-on request and before a new-session refresh. It
        /// is copied into each session assigned through the Session property, and LogSessionEnd
        /// measures the reported duration from it.
        /// </summary>
        private DateTime startTimeStamp;

        #endregion

        #region Constructor

        /// <summary>
        /// Passes this instance to the delegate as its session provider, so session-dependent
        /// requests come back through InjectSession for their token. galaxieCommunicator and
        /// errorNotifier are null-checked by the delegate constructor rather than here.
        /// </summary>
        public SessionManager(IUserPreference userPreference, ISystemTimeProvider timeProvider,
            IUIThreadQueue uiThread, IServerConfig serverConfig, IPhoenixLogger phoenixLogger,
            IGalaxieCommunicator galaxieCommunicator, IErrorNotifier errorNotifier) {
            if (userPreference == null) {
                throw new ArgumentNullException("userPreference");
            }

            this.timeProvider = timeProvider ?? throw new ArgumentNullException("timeProvider");
            this.uiThread = uiThread ?? throw new ArgumentNullException("uiThread");
            this.serverConfig = serverConfig ?? throw new ArgumentNullException("serverConfig");
            this.phoenixLogger = phoenixLogger ?? throw new ArgumentNullException("phoenixLogger");
            requestManager = new RequestManagerDelegate(this, uiThread, serverConfig,
                phoenixLogger, galaxieCommunicator, errorNotifier);
            // The setter runs before Retrieve, so startTimeStamp is still default(DateTime) when
            // it is written into the new session. LogSessionEnd clamps any start time earlier than
            // the epoch.
            Session = new Session(userPreference, timeProvider);
            Session.Retrieve();
        }

        #endregion

        #region Properties

        public bool IsSessionValid {
            get { return Session.IsValid(); }
        }

        public string SessionToken {
            get { return Session.Token; }
        }

        #endregion

        #region Events

        public event Action OnSessionLogOff {
            add {
                // A handler that is already subscribed is not added again, so it runs once per
                // log-off, and a single remove detaches it.
                if (!sessionLogOffHandler.GetInvocationList().Contains(value)) {
                    sessionLogOffHandler += value;
                }
            }

            remove { sessionLogOffHandler -= value; }
        }

        public event Action<Session> OnSessionRefreshed {
            add {
                // Duplicate subscriptions are ignored here in the same way as for OnSessionLogOff.
                if (!currentSessionRefreshedHandler.GetInvocationList().Contains(value)) {
                    currentSessionRefreshedHandler += value;
                }
            }

            remove { currentSessionRefreshedHandler -= value; }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Stops the last-event timer and clears the logger's session info, then reports the
        /// session end. Whether the report succeeds or fails, OnAlways invalidates the session,
        /// runs the log-off subscribers and fulfills the result. The returned promise is never
        /// failed.
        /// </summary>
        public virtual Promise<CyrodorVoid, Error> LogOff() {
            CancelTimer();
            phoenixLogger.SetSessionInfo(null);
            var result = new Promise<CyrodorVoid, Error>();
            // Passing true makes LogSessionEnd call the delegate's LogOffSession before the end
            // report is queued. Pending sequences are cancelled and the delegate's session id is
            // bumped first, so the report itself is not discarded as stale.
            Promise<CyrodorVoid, Error> logSessionEndPromise = LogSessionEnd(true);
            logSessionEndPromise.OnAlways += () => {
                Session.Invalidate();
                sessionLogOffHandler();
                result.Fulfill(null);
            };
            return result;
        }

        public virtual Promise<Session, Error> RefreshSession(bool forceNewSession) {
            // Public callers always get the plain LoginRefresh; only InjectSession can request the
            // priority variant.
            return RefreshSession(forceNewSession, false);
        }

        /// <summary>
        /// The server answer carries a session, which replaces the current one through OnNewSession
        /// before the caller's promise is fulfilled. Errors pass straight through to the caller.
        /// </summary>
        public Promise<Session, Error> ApproveAgreements() {
            Promise<Session, Error> apiPromise = ApproveAgreementsRequest();
            var promise = new Promise<Session, Error>();
            apiPromise.OnThen += newSession => {
                OnNewSession(newSession);
                promise.Fulfill(newSession);
            };
            apiPromise.OnOtherwise += promise.Fail;
            return promise;
        }

        public Promise<Session, Error> CreateLogOnUser(string username, string password, string email) {
            var promise = new Promise<Session, Error>();
            PromiseUserPassLogOn(username, password, email, promise);
            return promise;
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called by the delegate when the server rejects a token. Only a match with the current
        /// token expires the session, so a late rejection of an older token leaves a newer session
        /// untouched.
        /// </summary>
        public void ExpireSession(string token) {
            if (Session.Token == token) {
                Session.Expired();
            }
        }

        /// <summary>
        /// The session-installing handler is attached to the promise handed back to the caller. The
        /// session in the answer is therefore installed once the chained server result fulfills
        /// that promise.
        /// </summary>
        public Promise<GuestUpgradeAppleAnswer, Error> GuestUpgradeToApple(string accessToken) {
            var request = new GuestUpgradeToAppleRequest() {
                AccessToken = accessToken,
                SupportedFeatures = serverConfig.SupportedFeatures,
            };

            request.SupportedFeatures = serverConfig.SupportedFeatures;
            Promise<DataModel, Error> apiPromise = requestManager.QueueRequest(request);
            var promise = new Promise<GuestUpgradeAppleAnswer, Error>();

            promise.OnThen += answer => { OnNewSession(answer.Session); };

            apiPromise.ChainResultTo(promise);
            return promise;
        }

        public Promise<GuestUpgradeFacebookAnswer, Error> GuestUpgradeToFacebook(string accessToken) {
            var request = new GuestUpgradeToFacebookRequest() {
                AccessToken = accessToken,
                SupportedFeatures = serverConfig.SupportedFeatures,
            };

            request.SupportedFeatures = serverConfig.SupportedFeatures;
            Promise<DataModel, Error> apiPromise = requestManager.QueueRequest(request);
            var promise = new Promise<GuestUpgradeFacebookAnswer, Error>();

            promise.OnThen += answer => { OnNewSession(answer.Session); };

            apiPromise.ChainResultTo(promise);
            return promise;
        }

        /// <summary>
        /// Wrapped by HookSessionPromise, so the new session is installed before the caller's
        /// promise is fulfilled.
        /// </summary>
        public Promise<Session, Error> GuestUpgradeToUserPass(string email, string password) {
            var request = new GuestUpgradeToUserPassRequest() {
                UserName = email,
                Password = password,
                SupportedFeatures = serverConfig.SupportedFeatures,
            };

            request.SupportedFeatures = serverConfig.SupportedFeatures;
            Promise<DataModel, Error> apiPromise = requestManager.QueueRequest(request);
            var promise = new Promise<Session, Error>();
            apiPromise.ChainResultTo(promise);
            return HookSessionPromise(promise);
        }

        public bool HasAOldSessionToken() {
            // True only between a UserNotLoggedOn refresh failure and the next assignment of
            // Session.
            return !string.IsNullOrEmpty(oldSessionToken);
        }

        /// <summary>
        /// Called by SendRequest for session-dependent requests. A valid, unexpired session that is
        /// not due an expire-soon refresh supplies its token at once; otherwise a refresh runs
        /// first. If the refresh fails, the request can still go out with the current token while
        /// that session stays valid and unexpired; only otherwise does it fail with the refresh
        /// error.
        /// </summary>
        public Promise<BaseRequest, Error> InjectSession(BaseRequest request) {
            var promise = new Promise<BaseRequest, Error>();
            Promise<Session, Error> refreshSessionPromise;

            if (Session.IsValid() && !Session.IsExpired() && !ShouldRefreshSession()) {
                refreshSessionPromise = new Promise<Session, Error>();
                refreshSessionPromise.Fulfill(Session);
            } else {
                // A request in the Session sequence asks RefreshSession for PriorityLoginRefresh
                // instead of LoginRefresh.
                bool shouldStartNewSequence = request.SequentialType == SequentialType.Session;
                refreshSessionPromise = RefreshSession(false, shouldStartNewSequence);
            }

            refreshSessionPromise.OnThen += (Session answer) => {
                request.Token = answer.Token;
                promise.Fulfill(request);
            };

            refreshSessionPromise.OnOtherwise += error => {
                // For errors that make OnRefreshSessionTokenError log off, the refresh promise
                // fails only after LogOff has run Session.Invalidate, so this check then sends the
                // request down the failure branch.
                if (Session.IsValid() && !Session.IsExpired()) {
                    request.Token = Session.Token;
                    promise.Fulfill(request);
                } else {
                    promise.Fail(error);
                }
            };

            return promise;
        }

        public Promise<Session, Error> LogOnApple(string accessToken) {
            var promise = new Promise<Session, Error>();
            // Unlike the guest, device and user-pass log-ons, the Apple and Facebook paths install
            // the session with their own OnThen handler rather than HookSessionPromise.
            PromiseLogOnApple(accessToken, promise);
            return promise;
        }

        public Promise<Session, Error> LogOnFacebook(string accessToken) {
            var promise = new Promise<Session, Error>();
            PromiseLogOnFacebook(accessToken, promise);
            return promise;
        }

        public Promise<Session, Error> LogOnGuestMode(string guestID) {
            var promise = new Promise<Session, Error>();
            PromiseGuestModeLogOn(guestID, promise);
            return promise;
        }

        public Promise<Session, Error> LogOnUser(string username, string password) {
            var promise = new Promise<Session, Error>();
            PromiseUserPassLogOn(username, password, promise);
            return promise;
        }

        public Promise<Session, Error> LogOnUserDevice() {
            var promise = new Promise<Session, Error>();
            PromiseUserDeviceLogOn(promise);
            return promise;
        }

        /// <summary>
        /// Follows the same pattern as ApproveAgreements: the returned session replaces the current
        /// one before the caller is told.
        /// </summary>
        public Promise<Session, Error> SendMarketingPreferences(IEnumerable<MailingListInfo> infos) {
            Promise<Session, Error> apiPromise = SendMarketingPreferencesRequest(infos);
            var promise = new Promise<Session, Error>();
            apiPromise.OnThen += newSession => {
                OnNewSession(newSession);
                promise.Fulfill(newSession);
            };
            apiPromise.OnOtherwise += promise.Fail;
            return promise;
        }

        /// <summary>
        /// Follows the same pattern: a successful receipt validation answers with a session that is
        /// installed through OnNewSession.
        /// </summary>
        public Promise<Session, Error> ValidateReceipt(StoreSubscriptionParameter storeSubscriptionParameter) {
            Promise<Session, Error> apiPromise = ValidateReceiptRequest(storeSubscriptionParameter);
            var promise = new Promise<Session, Error>();
            apiPromise.OnThen += newSession => {
                OnNewSession(newSession);
                promise.Fulfill(newSession);
            };
            apiPromise.OnOtherwise += promise.Fail;
            return promise;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stops the timer and swaps both handlers for empty lambdas, dropping all subscribers. The
        /// request delegate, its queues and the stored session are not touched.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                CancelTimer();
                currentSessionRefreshedHandler = _ => { };
                sessionLogOffHandler = () => { };
            }
        }

        #endregion

        SessionInfo IGetSession.SessionInfo {
            get { return Session.SessionInfo; }
        }

        /// <summary>
        /// Each assignment stamps the session with startTimeStamp and clears oldSessionToken. An
        /// old token is therefore only sent with log-ons made before the next session arrives.
        /// </summary>
        private Session Session {
            get { return session; }

            set {
                session = value;
                session.StartTimeStamp = startTimeStamp;
                oldSessionToken = "";
            }
        }

        /// <summary>
        /// Forwards subscriptions to the delegate's EventHandler event, which its LogOffSession
        /// raises. This is separate from the public Action-based OnSessionLogOff raised by LogOff.
        /// </summary>
        event EventHandler IRequestManager.OnSessionLogOff {
            add { requestManager.OnSessionLogOff += value; }

            remove { requestManager.OnSessionLogOff -= value; }
        }

        /// <summary>
        /// Sets RetryType.None explicitly and leaves SupportedFeatures to InitializeLogOnRequest,
        /// which fills it for every log-on.
        /// </summary>
        private Promise<Session, Error> AppleLogOn(string accessToken) {
            var request = new LogOn {
                LogOnParameter =
                    new LogOnAppleParameter() {
                        AuthorizationCode = accessToken,
                    },
                RetryType = RetryType.None,
            };

            return InitializeLogOnRequest(request);
        }

        private Promise<Session, Error> ApproveAgreementsRequest() {
            var request = new Request.Implementation.ApproveAgreements();
            Promise<DataModel, Error> apiPromise = requestManager.QueueRequest(request);
            var promise = new Promise<Session, Error>();
            apiPromise.ChainResultTo(promise);
            return promise;
        }

        void IRequestManager.CancelSequence(SequentialType type) {
            requestManager.CancelSequence(type);
        }

        private void CancelTimer() {
            // Removes the pending OnTimerFinished callback from the UI queue, which stops the
            // repeating last-event updates.
            uiThread.Cancel(OnTimerFinished);
        }

        private Promise<Session, Error> CreateGuestModeLogOn(string uniqueGuestID) {
            var request = new LogOn {
                LogOnParameter =
                    new LogOnGuestModeParameter() {
                        UniqueGuestID = uniqueGuestID,
                    },
                SupportedFeatures = serverConfig.SupportedFeatures,
            };

            return InitializeLogOnRequest(request);
        }

        private Promise<Session, Error> CreateUserDeviceLogOn() {
            var request = new LogOn() {
                LogOnParameter = new LogOnUserDeviceParameter(),
                SupportedFeatures = serverConfig.SupportedFeatures,
            };

            return InitializeLogOnRequest(request);
        }

        private Promise<Session, Error> CreateUserPassLogOn(string username, string password,
            string email) {
            var request = new LogOn {
                LogOnParameter = new LogOnUserPassCreateParameter {
                    Email = email,
                    Username = username,
                    Password = password,
                },
                SupportedFeatures = serverConfig.SupportedFeatures,
            };

            return InitializeLogOnRequest(request);
        }

        private Promise<Session, Error> FacebookLogOn(string accessToken) {
            var request = new LogOn {
                LogOnParameter =
                    new LogOnFacebookParameter {
                        AccessToken = accessToken,
                    },
                SupportedFeatures = serverConfig.SupportedFeatures,
            };

            return InitializeLogOnRequest(request);
        }

        /// <summary>
        /// Wraps a session promise so that success installs the session through OnNewSession first
        /// and only then fulfills the returned promise. Failure is forwarded unchanged.
        /// </summary>
        private Promise<Session, Error> HookSessionPromise(Promise<Session, Error> sessionPromise) {
            var promise = new Promise<Session, Error>();

            sessionPromise.OnThen += newSession => {
                OnNewSession(newSession);
                promise.Fulfill(newSession);
            };

            sessionPromise.OnOtherwise += promise.Fail;
            return promise;
        }

        /// <summary>
        /// Fills the fields common to every log-on from the server configuration, the clock and
        /// oldSessionToken, then queues the request. ChainResultTo passes the DataModel answer
        /// through as a Session.
        /// </summary>
        private Promise<Session, Error> InitializeLogOnRequest(LogOn request) {
            request.Platform = serverConfig.Platform;
            request.Product = serverConfig.Product;
            request.ClientApp = serverConfig.ClientApp;
            request.ClientTime = timeProvider.Now();
            request.Language = serverConfig.Language;
            request.DeviceId = serverConfig.DeviceId;
            request.OldSessionToken = oldSessionToken;
            request.SupportedFeatures = serverConfig.SupportedFeatures;
            Promise<DataModel, Error> apiPromise = requestManager.QueueRequest(request);
            Promise<Session, Error> promise = new Promise<Session, Error>();
            apiPromise.ChainResultTo(promise);
            return promise;
        }

        void IRequestManager.LogOffSession() {
            requestManager.LogOffSession();
        }

        /// <summary>
        /// Reports the end of the current session at most once per token, with duration measured
        /// from the start stamp to the last event stamp. Example: start 10:00 and last event 10:30
        /// give 30 minutes; if now is 10:31 the gap is under two minutes and no times are added,
        /// but at 10:40 both times are sent. A negative duration sends nothing. The returned
        /// promise always resolves, and fromLogOff triggers the delegate log-off on both paths.
        /// </summary>
        private Promise<CyrodorVoid, Error> LogSessionEnd(bool fromLogOff) {
            bool hasSend = false;
            var promise = new Promise<CyrodorVoid, Error>();

            // The static Equals handles a null lastSessionEndToken before the first report.
            if (Session.IsValid() && !Equals(Session.Token, lastSessionEndToken)) {
                DateTime lastEventTimeStamp = Session.LastEventTimeStamp;
                // Start times earlier than the epoch, such as the default(DateTime) written at
                // construction, are replaced by the epoch before the duration is computed.
                DateTime startTimeStamp = DateTime.Compare(Session.StartTimeStamp, CommunicationConstants.EPOCH_TIME_ZERO) < 0 ? CommunicationConstants.EPOCH_TIME_ZERO : Session.StartTimeStamp;
                TimeSpan duration = lastEventTimeStamp - startTimeStamp;
                DateTime nowTime = timeProvider.Now();

                if (TimeSpan.Zero <= duration) {
                    // Recorded before the request is queued, so a failed report is not sent again
                    // for the same token.
                    lastSessionEndToken = Session.Token;
                    var request = new LogSessionEnd() {
                        Token = Session.Token,
                        Duration = duration,
                    };

                    // The two times are included only when the last event is at least
                    // OLD_SESSION_DELAY old, i.e. the session is being ended late.
                    if (OLD_SESSION_DELAY <= nowTime - lastEventTimeStamp) {
                        request.CurrentTime = nowTime;
                        request.EventTime = lastEventTimeStamp;
                    }

                    if (fromLogOff) {
                        requestManager.LogOffSession();
                    }

                    Promise<DataModel, Error> apiPromise = requestManager.QueueRequest(request);
                    apiPromise.OnThen += model => promise.Fulfill(null);
                    apiPromise.OnOtherwise += promise.Fail;
                    hasSend = true;
                }
            }

            // Covers an invalid session, a token already reported, and a negative duration: the
            // delegate log-off still happens when asked, and the promise is fulfilled at once.
            if (!hasSend) {
                if (fromLogOff) {
                    requestManager.LogOffSession();
                }

                promise.Fulfill(null);
            }

            return promise;
        }

        /// <summary>
        /// The order matters. Assigning first stamps the start time and clears the old token; the
        /// logger and subscribers then see the new session; StartTimer finally restarts the timer
        /// and immediately stamps and stores the last event time.
        /// </summary>
        private void OnNewSession(Session newSession) {
            Session = newSession;
            phoenixLogger.SetSessionInfo(Session.SessionInfo);
            currentSessionRefreshedHandler(Session);
            StartTimer();
        }

        /// <summary>
        /// UserNotLoggedOn keeps the current token in oldSessionToken before logging off, so the
        /// next log-on can send it. The listed transient errors keep the user logged on, and any
        /// other error logs off. The returned promise always resolves, so the caller's OnAlways
        /// runs in every case.
        /// </summary>
        private Promise<CyrodorVoid, Error> OnRefreshSessionTokenError(Error error) {
            Promise<CyrodorVoid, Error> promise = null;

            switch (error.ErrorType) {
            case ErrorType.UserNotLoggedOn:
                oldSessionToken = Session.Token;
                promise = LogOff();
                break;
            /* Errors not meant to log off the user */
            case ErrorType.CurrentProfileIdWasDeleted:
            case ErrorType.CurrentProfileIdWasReset:
            case ErrorType.DynamoDbLowThroughput:
            case ErrorType.HttpRequestFailed:
            case ErrorType.HttpTimeout:
            case ErrorType.Maintenance:
                break;
            default:
                promise = LogOff();
                break;
            }


            if (promise == null) {
                promise = new Promise<CyrodorVoid, Error>();
                promise.Fulfill(null);
            }
            return promise;
        }

        /// <summary>
        /// Reposts itself after each update, forming a repeating timer that runs until CancelTimer
        /// removes it.
        /// </summary>
        private void OnTimerFinished() {
            UpdateLastEvent();
            uiThread.PostDelayed(OnTimerFinished, LAST_EVENT_UPDATE_RATE_MS);
        }

        private void PromiseGuestModeLogOn(string uniqueGuestID, Promise<Session, Error> promise) {
            // Set before the request is built, so the session installed on success receives this
            // time as its start.
            startTimeStamp = timeProvider.Now();
            Promise<Session, Error> logOnPromise = CreateGuestModeLogOn(uniqueGuestID);
            Promise<Session, Error> hookedPromise = HookSessionPromise(logOnPromise);
            hookedPromise.ChainResultTo(promise);
        }

        private void PromiseLogOnApple(string accessToken, Promise<Session, Error> promise) {
            startTimeStamp = timeProvider.Now();
            Promise<Session, Error> logOnPromise = AppleLogOn(accessToken);

            // Attached before ChainResultTo, so this handler is registered ahead of the caller's
            // chained result.
            logOnPromise.OnThen += (Session newSession) => {
                OnNewSession(newSession);
            };

            logOnPromise.ChainResultTo(promise);
        }

        private void PromiseLogOnFacebook(string accessToken, Promise<Session, Error> promise) {
            startTimeStamp = timeProvider.Now();
            Promise<Session, Error> logOnPromise = FacebookLogOn(accessToken);

            logOnPromise.OnThen += (Session newSession) => {
                OnNewSession(newSession);
            };

            logOnPromise.ChainResultTo(promise);
        }

        /// <summary>
        /// Both outcomes push nextRefreshTime one minute ahead. On failure the caller's promise
        /// fails only after OnRefreshSessionTokenError finishes, including any log-off it started.
        /// </summary>
        private void PromiseRefreshSessionToken(bool usePriotaryCall, bool isNewSession, Promise<Session, Error> promise) {
            Promise<Session, Error> refreshPromise = RefreshSessionToken(isNewSession, usePriotaryCall);

            refreshPromise.OnThen += (Session newSession) => {
                OnNewSession(newSession);
                // Set after OnNewSession, so subscribers run before the throttle is moved.
                nextRefreshTime = timeProvider.Now().AddMinutes(EXPIRE_SOON_REFRESH_DELAY_IN_MINUTES);
                promise.Fulfill(newSession);
            };

            refreshPromise.OnOtherwise += (Error error) => {
                nextRefreshTime = timeProvider.Now().AddMinutes(EXPIRE_SOON_REFRESH_DELAY_IN_MINUTES);
                Promise<CyrodorVoid, Error> errorPromise = OnRefreshSessionTokenError(error);
                errorPromise.OnAlways += () => promise.Fail(error);
            };
        }

        private void PromiseUserDeviceLogOn(Promise<Session, Error> promise) {
            startTimeStamp = timeProvider.Now();
            Promise<Session, Error> logOnPromise = CreateUserDeviceLogOn();
            Promise<Session, Error> hookedPromise = HookSessionPromise(logOnPromise);
            hookedPromise.ChainResultTo(promise);
        }

        private void PromiseUserPassLogOn(string username, string password, Promise<Session, Error> promise) {
            startTimeStamp = timeProvider.Now();
            Promise<Session, Error> logOnPromise = UserPassLogOn(username, password);
            Promise<Session, Error> hookedPromise = HookSessionPromise(logOnPromise);
            hookedPromise.ChainResultTo(promise);
        }

        private void PromiseUserPassLogOn(string username, string password, string email,
            Promise<Session, Error> promise) {
            startTimeStamp = timeProvider.Now();
            Promise<Session, Error> logOnPromise = CreateUserPassLogOn(username, password, email);
            Promise<Session, Error> hookedPromise = HookSessionPromise(logOnPromise);
            hookedPromise.ChainResultTo(promise);
        }

        Promise<DataModel, Error> IRequestManager.QueueRequest(BaseRequest request) {
            return requestManager.QueueRequest(request);
        }

        /// <summary>
        /// Fails at once with NoValidSession when there is nothing to refresh. Example: last event
        /// 10:00 and now 10:03 is a gap of three minutes, so the old session's end is reported,
        /// startTimeStamp and the last event are reset, and the refresh asks for a new session. At
        /// 10:01 only the token is refreshed. The outcome of the end report is ignored.
        /// </summary>
        private Promise<Session, Error> RefreshSession(bool forceNewSession, bool usePriotaryCall) {
            var promise = new Promise<Session, Error>();

            if (!Session.IsValid()) {
                promise.Fail(new Error {
                    ErrorType = ErrorType.NoValidSession,
                    Message = "There's no session to refresh",
                });

                return promise;
            }

            bool newSession =
                forceNewSession ||
                OLD_SESSION_DELAY <= timeProvider.Now() - Session.LastEventTimeStamp;

            if (newSession) {
                Promise<CyrodorVoid, Error> logSessionEndPromise = LogSessionEnd(false);

                logSessionEndPromise.OnAlways += () => {
                    startTimeStamp = timeProvider.Now();
                    UpdateLastEvent();
                    PromiseRefreshSessionToken(usePriotaryCall, true, promise);
                };
            } else {
                PromiseRefreshSessionToken(usePriotaryCall, false, promise);
            }

            return promise;
        }

        private Promise<Session, Error> RefreshSessionToken(bool newSession, bool usePriotaryCall) {
            var promise = new Promise<Session, Error>();

            // The usePriotaryCall flag picks PriorityLoginRefresh over LoginRefresh; both carry
            // the same fields.
            LoginRefresh request = usePriotaryCall ? new PriorityLoginRefresh() : new LoginRefresh();
            request.OldToken = Session.Token;
            request.Language = serverConfig.Language;
            request.NewSession = newSession;
            request.ClientTime = timeProvider.Now();
            request.SupportedFeatures = serverConfig.SupportedFeatures;

            Promise<DataModel, Error> apiPromise = requestManager.QueueRequest(request);

            apiPromise.ChainResultTo(promise);
            return promise;
        }

        private Promise<Session, Error> SendMarketingPreferencesRequest(
            IEnumerable<MailingListInfo> infos) {
            var request = new SendMarketingCommunicationPreferences() {
                MailingListInfos = infos,
            };

            Promise<DataModel, Error> apiPromise = requestManager.QueueRequest(request);
            var promise = new Promise<Session, Error>();
            apiPromise.ChainResultTo(promise);
            return promise;
        }

        /// <summary>
        /// Example: with WillExpireSoon true, nextRefreshTime 10:05 and now 10:04, this returns
        /// false and the existing token is used until 10:05.
        /// </summary>
        private bool ShouldRefreshSession() {
            return Session.WillExpireSoon() && nextRefreshTime <= timeProvider.Now();
        }

        private void StartTimer() {
            // Cancelling first keeps only one OnTimerFinished chain pending on the UI queue.
            CancelTimer();
            uiThread.PostDelayed(OnTimerFinished, LAST_EVENT_UPDATE_RATE_MS);
            UpdateLastEvent();
        }

        private void UpdateLastEvent() {
            Session.LastEventTimeStamp = timeProvider.Now();
            // Stored on every update, so a later Retrieve sees the latest event time.
            Session.Store();
        }

        private Promise<Session, Error> UserPassLogOn(string username, string password) {
            var request = new LogOn {
                LogOnParameter = new LogOnUserPassParameter {
                    Username = username,
                    Password = password,
                },
                SupportedFeatures = serverConfig.SupportedFeatures,
            };

            return InitializeLogOnRequest(request);
        }

        private Promise<Session, Error> ValidateReceiptRequest(
            StoreSubscriptionParameter storeSubscriptionParameter) {
            var request = new CreateStoreSubscription() {
                StoreSubscriptionParameter = storeSubscriptionParameter,
            };

            Promise<DataModel, Error> apiPromise = requestManager.QueueRequest(request);
            var promise = new Promise<Session, Error>();
            apiPromise.ChainResultTo(promise);
            return promise;
        }

        /// <summary>
        /// Queues requests per SequentialType so that each one is sent only after the previous
        /// request of its sequence resolves. It shares one pending promise among requests of the
        /// same Exclusivity. Responses that arrive after a LogOffSession are cancelled instead of
        /// delivered.
        /// </summary>
        private class RequestManagerDelegate : IRequestManager {
            #region Fields

            private readonly IGalaxieCommunicator galaxieCommunicator;

            private readonly IErrorNotifier errorNotifier;

            private readonly IPhoenixLogger phoenixLogger;

            private readonly IServerConfig serverConfig;

            private readonly ISessionProvider sessionProvider;

            private readonly IUIThreadQueue uiThread;

            /// <summary>
            /// Holds the pending promise for each Exclusivity other than None. While that promise
            /// is unresolved, another request with the same exclusivity gets the same promise and
            /// is never sent.
            /// </summary>
            private readonly IDictionary<Exclusivity, Promise<DataModel, Error>> exclusivePromises = new Dictionary<Exclusivity, Promise<DataModel, Error>>();

            /// <summary>
            /// For each sequence, Head is the promise of the request currently being sent and Tail
            /// is the last request queued; a new request waits on Tail.
            /// </summary>
            private readonly IDictionary<SequentialType, Pair> sequentialPromises = new Dictionary<SequentialType, Pair>();

            private EventHandler onSessionLogOff = (sender, args) => { };
            /// <summary>
            /// Incremented by LogOffSession; SendRequest compares it with the value it captured to
            /// detect responses that belong to an earlier log-on.
            /// </summary>
            private int sessionId = 1;

            #endregion

            #region Constructors

            public RequestManagerDelegate(ISessionProvider sessionProvider,
                IUIThreadQueue uiThread, IServerConfig serverConfig, IPhoenixLogger phoenixLogger,
                IGalaxieCommunicator galaxieCommunicator, IErrorNotifier errorNotifier) {
                this.uiThread = uiThread ?? throw new ArgumentNullException("uiThread");
                this.sessionProvider = sessionProvider ?? throw new ArgumentNullException("sessionProvider");
                this.serverConfig = serverConfig ?? throw new ArgumentNullException("serverConfig");
                this.phoenixLogger = phoenixLogger ?? throw new ArgumentNullException("phoenixLogger");
                this.galaxieCommunicator = galaxieCommunicator ?? throw new ArgumentNullException("galaxieCommunicator");
                this.errorNotifier = errorNotifier ?? throw new ArgumentNullException("errorNotifier");

                // Casts each index below the declared field count of SequentialType to a key and
                // gives it a fulfilled head, because QueueRequest and CancelSequence index
                // sequentialPromises directly.
                int totalNumberOfSequentialTypes = typeof(SequentialType).GetTypeInfo().DeclaredFields.Count();

                for (int i = 0; i < totalNumberOfSequentialTypes; i++) {
                    CreateNewHead((SequentialType)i);
                }
            }

            #endregion

            public event EventHandler OnSessionLogOff {
                add {
                    if (!onSessionLogOff.GetInvocationList().Contains(value)) {
                        onSessionLogOff += value;
                    }
                }

                remove { onSessionLogOff -= value; }
            }

            /// <summary>
            /// Cancels the in-flight head if it is still pending, then resets the pair to a fresh
            /// fulfilled promise. Requests queued afterwards start a new chain instead of waiting
            /// behind the cancelled one.
            /// </summary>
            public void CancelSequence(SequentialType type) {
                Promise<DataModel, Error> head = sequentialPromises[type].Head;

                if (!head.IsResolved()) {
                    head.Cancel();
                }

                CreateNewHead(type);
            }

            /// <summary>
            /// Skips NotSequential, whose pair stays a fixed fulfilled promise. It then drops all
            /// exclusive entries, bumps sessionId so in-flight responses are cancelled, and raises
            /// the log-off event.
            /// </summary>
            public void LogOffSession() {
                int totalNumberOfSequentialTypes = typeof(SequentialType).GetTypeInfo().DeclaredFields.Count();

                for (int i = 0; i < totalNumberOfSequentialTypes; i++) {
                    var sequence = (SequentialType)i;

                    if (sequence != SequentialType.NotSequential) {
                        CancelSequence(sequence);
                    }
                }

                exclusivePromises.Clear();
                sessionId++;
                NotifySessionLogOff();
            }

            /// <summary>
            /// Example: A and then B in the same sequence. A waits on the fulfilled head and is
            /// sent, and Tail becomes A; B waits on A and is sent when A finishes. If A fails, B is
            /// still sent only if CanContinueOnSequenceFail allows it; otherwise B fails with A's
            /// error.
            /// </summary>
            public Promise<DataModel, Error> QueueRequest(BaseRequest request) {
                Promise<DataModel, Error> promise;
                Exclusivity exclusivity = request.Exclusivity;
                SequentialType sequence = request.SequentialType;
                exclusivePromises.TryGetValue(exclusivity, out promise);
                Pair sequencePair = sequentialPromises[sequence];

                // Resolved exclusive entries are removed lazily here, so a finished promise is
                // never handed to a new request.
                if (promise != null && promise.IsResolved()) {
                    exclusivePromises.Remove(exclusivity);
                    promise = null;
                }

                if (promise == null) {
                    promise = new Promise<DataModel, Error>();
                    // The request is sent only once the previous request in its sequence finishes.
                    // For SequentialType.NotSequential the tail is the fixed fulfilled head, so the request
                    // is sent right away.
                    sequencePair.Tail.OnThen += (DataModel model) => ChainRequest(request, promise);
                    sequencePair.Tail.OnOtherwise += (Error error) => {
                        if (BaseRequest.CanContinueOnSequenceFail(sequence)) {
                            ChainRequest(request, promise);
                        } else {
                            promise.Fail(error);
                        }
                    };

                    if (exclusivity != Exclusivity.None) {
                        exclusivePromises.Add(exclusivity, promise);
                    }

                    if (sequence != SequentialType.NotSequential) {
                        sequencePair.Tail = promise;

                        // Resets the chain only when this failed promise is still the tail, so
                        // later requests do not wait on a failure; a newer tail is left alone.
                        promise.OnOtherwise += (Error error) => {
                            if (ReferenceEquals(promise, sequentialPromises[sequence].Tail)) {
                                CreateNewHead(sequence);
                            }
                        };
                    }
                }

                return promise;
            }

            /// <summary>
            /// An invalid token is retried for any session-dependent request whatever its
            /// RetryType. The other error types need the matching RetryType flag.
            /// </summary>
            private static bool IsRetryableError(ErrorType errorType, BaseRequest request) {
                RetryType retryType = request.RetryType;

                return errorType == ErrorType.InvalidSessionToken && request.IsSessionDependant ||
                       errorType == ErrorType.HttpRequestFailed && retryType.HasFlag(RetryType.HttpFailed) ||
                       errorType == ErrorType.HttpTimeout && retryType.HasFlag(RetryType.HttpTimeout) ||
                       errorType == ErrorType.DynamoDbLowThroughput && retryType.HasFlag(RetryType.Dynamo) ||
                       errorType == ErrorType.UnknownError && retryType.HasFlag(RetryType.UnknownError);
            }

            /// <summary>
            /// Timeouts and invalid credentials are still notified and still fail the request; they
            /// are only kept out of the logger.
            /// </summary>
            private static bool ShouldLogError(Error error) {
                switch (error.ErrorType) {
                case ErrorType.HttpTimeout:
                case ErrorType.InvalidCredentials:
                    return false;
                }

                return true;
            }

            private void ChainRequest(BaseRequest request, Promise<DataModel, Error> promise) {
                // Recording the running promise as Head lets CancelSequence cancel a request that
                // is in flight.
                sequentialPromises[request.SequentialType].Head = promise;
                SendRequest(request).ChainResultTo(promise);
            }

            private void CreateNewHead(SequentialType type) {
                // Fulfilled with an empty DataModel, so the first request that waits on it is sent
                // immediately.
                Promise<DataModel, Error> promise = new Promise<DataModel, Error>();
                promise.Fulfill(new DataModel());

                sequentialPromises[type] = new Pair {
                    Head = promise,
                    Tail = promise,
                };
            }

            private void NotifySessionLogOff() {
                onSessionLogOff(this, EventArgs.Empty);
            }

            /// <summary>
            /// A retryable error under MAX_RETRY resends the same request after a delay. The delay
            /// is BASE_RETRY_DELAY times 2 to the power RetryCount, capped at MAX_RETRY_DELAY, e.g.
            /// RetryCount 2 gives four times the base. Low-throughput errors always wait the
            /// maximum. The retry calls SendRequest directly, so the request keeps its place as the
            /// sequence head.
            /// </summary>
            private void OnRequestError(Model.Error error, BaseRequest request, Promise<DataModel, Error> promise) {
                if (IsRetryableError(error.ErrorType, request) && request.RetryCount < BaseRequest.MAX_RETRY) {
                    if (error.ErrorType == ErrorType.InvalidSessionToken) {
                        // Expiring the token makes InjectSession refresh the session before the
                        // retry is sent.
                        sessionProvider.ExpireSession(request.Token);
                    }

                    int delay = BaseRequest.MAX_RETRY_DELAY;

                    if (error.ErrorType != ErrorType.DynamoDbLowThroughput) {
                        delay = BaseRequest.BASE_RETRY_DELAY * (int)Math.Pow(2, request.RetryCount);
                        delay = Math.Min(delay, BaseRequest.MAX_RETRY_DELAY);
                    }

                    request.RetryCount++;
                    uiThread.PostDelayed(() => SendRequest(request).ChainResultTo(promise), delay);
                } else {
                    // Once a request is not retried, the error is always notified and the promise
                    // failed, whether or not it is logged.
                    errorNotifier.NotifyError(error);

                    if (ShouldLogError(error)) {
                        var logErrorInfo = error.LogErrorInfo;
                        logErrorInfo.AppContext = serverConfig;
                        phoenixLogger.Log(logErrorInfo);
                    }

                    promise.Fail(error);
                }
            }

            /// <summary>
            /// Attaches a token first when the request depends on the session; a failure to get one
            /// fails the request without sending it.
            /// </summary>
            private Promise<DataModel, Error> SendRequest(BaseRequest baseRequest) {
                var promise = new Promise<DataModel, Error>();
                Promise<BaseRequest, Error> prepareRequestPromise;

                if (baseRequest.IsSessionDependant) {
                    prepareRequestPromise = sessionProvider.InjectSession(baseRequest);
                } else {
                    prepareRequestPromise = new Promise<BaseRequest, Error>();
                    prepareRequestPromise.Fulfill(baseRequest);
                }

                prepareRequestPromise.OnOtherwise += promise.Fail;

                prepareRequestPromise.OnThen += async request => {
                    // Captured after the token is injected and just before sending. If
                    // LogOffSession runs while the send is awaited, the result or error is
                    // cancelled instead of delivered, and no retry is scheduled.
                    var currentRequestSessionId = sessionId;

                    try {
                        DataModel dataModel = await galaxieCommunicator.SendAsync(request);

                        if (sessionId == currentRequestSessionId) {
                            promise.Fulfill(dataModel);
                        } else {
                            promise.Cancel();
                        }
                    } catch (GalaxieRequestException exception) {
                        if (sessionId == currentRequestSessionId) {
                            OnRequestError(exception.Error, request, promise);
                        } else {
                            promise.Cancel();
                        }
                    }
                };

                return promise;
            }

            /// <summary>
            /// Mutable holder for the head and tail promises of one sequence; CreateNewHead
            /// replaces the whole pair, while ChainRequest and QueueRequest update its properties.
            /// </summary>
            private class Pair {
                #region Properties

                public Promise<DataModel, Error> Head {
                    get;
                    set;
                }

                public Promise<DataModel, Error> Tail {
                    get;
                    set;
                }

                #endregion
            }
        }
    }
}
