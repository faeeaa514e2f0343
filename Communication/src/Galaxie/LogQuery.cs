/*
 * Sends navigation and play logs through the request manager and reports the outcome as a promise
 * that carries no result value. It tracks the current session token by subscribing to the login's
 * refresh and log-off events. Navigation logs use that token when it is present. Otherwise they
 * use a sessionless request filled with device and config details and the current client time.
 * Dispose unsubscribes from both events.
 */
using Communication.Galaxie.Request.Parameters;
using Communication.Galaxie.Request.Implementation;
using System;
using System.Collections.Generic;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Utils.Time;
using Cyrodor.UI.Core.API.Utils;

namespace Communication.Galaxie
{
    internal class LogQuery : ILogQuery, IDisposable
    {
        private readonly ILogin login;
        private readonly IRequestManager requestManager;
        private readonly IServerConfig serverConfig;

        private readonly ISystemTimeProvider timeProvider;

        /// <summary>
        /// Null until the first session refresh and again after log-off. It is written by login
        /// events and read each time a log is sent.
        /// </summary>
        private string sessionToken;

        public LogQuery(ILogin login, IRequestManager requestManager, ISystemTimeProvider timeProvider,
            IServerConfig serverConfig)
        {
            this.login = login ?? throw new ArgumentNullException(nameof(login));
            this.requestManager = requestManager ?? throw new ArgumentNullException(nameof(requestManager));
            this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
            this.serverConfig = serverConfig ?? throw new ArgumentNullException(nameof(serverConfig));

            login.OnSessionRefreshed += SessionRefreshed;
            login.OnSessionLogOff += OnSessionLogOff;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public Promise<CyrodorVoid, Error> LogNavigationEvent(
            IEnumerable<LogItem> logItems)
        {
            // Chosen on every call: after log-off the token is null, so the next batch goes out as
            // the sessionless request.
            var request = string.IsNullOrEmpty(sessionToken)
                ? MakeLogRequestWithoutSession(logItems)
                : MakeLogRequestWithSession(logItems);
            var promise = new Promise<CyrodorVoid, Error>();
            var newRequest = requestManager.QueueRequest(request);
            // The response model is discarded and the promise is fulfilled with null. A failure's
            // Error is forwarded as is.
            newRequest.OnThen += d => promise.Fulfill(null);
            newRequest.OnOtherwise += promise.Fail;
            return promise;
        }

        public Promise<CyrodorVoid, Error> LogPlay(IEnumerable<LogPlayItem> logItems)
        {
            // Play logs have no sessionless form, so Token is sent even when it is null.
            var request = new KaraokeLogStreamingPlayRequest {Token = sessionToken, LogPlayItems = logItems};

            var promise = new Promise<CyrodorVoid, Error>();
            var newRequest = requestManager.QueueRequest(request);
            newRequest.OnThen += model => promise.Fulfill(null);
            newRequest.OnOtherwise += promise.Fail;

            return promise;
        }

        /// <summary>
        /// Event handlers keep this object referenced by the login, so unsubscribing stops it from
        /// receiving session events after disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                if (login != null)
                {
                    login.OnSessionRefreshed -= SessionRefreshed;
                    login.OnSessionLogOff -= OnSessionLogOff;
                }
        }

        private Request.BaseRequest MakeLogRequestWithoutSession(IEnumerable<LogItem> logItems)
        {
            var request = new LogNavigationEventWithoutSession
            {
                DeviceId = serverConfig.DeviceId,
                Language = serverConfig.Language,
                Platform = serverConfig.Platform,
                Product = serverConfig.Product,
                ClientTime = timeProvider.Now()
            };
            // The items are enumerated once and added in order to the request's LogItems when the
            // request is built.
            foreach (var item in logItems) request.LogItems.Add(item);

            return request;
        }

        private Request.BaseRequest MakeLogRequestWithSession(IEnumerable<LogItem> logItems)
        {
            var request = new LogNavigationEvent {Token = sessionToken};
            foreach (var item in logItems) request.LogItems.Add(item);

            return request;
        }

        private void OnSessionLogOff()
        {
            sessionToken = null;
        }

        private void SessionRefreshed(Session newSession)
        {
            // Each refresh replaces the token, so later logs use the newest session.
            sessionToken = newSession.Token;
        }
    }
}
