/*
 * Sends navigation and play log events to the server through the request manager, and wraps each
 * result in a promise that carries no data. The current session token comes from ILogin events: a
 * session refresh stores the new token, and a log-off clears it. Navigation events go out as
 * session-bound requests while a token is held, or otherwise as requests that carry device,
 * language, platform, product and client-time details from the server config. Dispose detaches the
 * event handlers.
 */
using System;
using System.Collections.Generic;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.Implementation.Request;
using SyviRen.Communication.Implementation.Request.Implementation;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;

namespace SyviRen.Communication.Implementation
{
    /// <summary>
    /// Object for log events.
    /// </summary>
    internal class LogQuery : ILogQuery, IDisposable
    {
        private readonly ILogin login;
        private readonly IRequestFactory requestFactory;
        private readonly IRequestManager requestManager;
        private readonly IServerConfig serverConfig;
        private readonly ISystemTimeProvider timeProvider;
        /// <summary>
        /// Null until the first session refresh, replaced on each refresh and reset to null on
        /// log-off; it is the only state the log methods read between calls.
        /// </summary>
        private string sessionToken;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="login">ILogin object</param>
        /// <param name="requestFactory">Request factory</param>
        /// <param name="requestManager">Request manager</param>
        /// <param name="timeProvider">Time provider class</param>
        /// <param name="serverConfig">Server Config</param>
        public LogQuery(ILogin login, IRequestFactory requestFactory, IRequestManager requestManager, ISystemTimeProvider timeProvider,IServerConfig serverConfig)
        {
            this.login = login ?? throw new ArgumentNullException(nameof(login));
            this.requestFactory = requestFactory ?? throw new ArgumentNullException(nameof(requestFactory));
            this.requestManager = requestManager ?? throw new ArgumentNullException(nameof(requestManager));
            this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
            this.serverConfig = serverConfig ?? throw new ArgumentNullException(nameof(serverConfig));

            // The handlers keep this object referenced by login until Dispose removes them.
            login.OnSessionRefreshed += SessionRefreshed;
            login.OnSessionLogOff += OnSessionLogOff;
        }
        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc />
        public Promise<CyrodorVoid, Error> LogNavigationEvent(IEnumerable<LogItem> logItems)
        {
            BaseRequest request;

            // A null or empty token selects the request without a session, so logging still works
            // before login or after log-off.
            if (string.IsNullOrEmpty(sessionToken))
            {
                request = MakeLogRequestWithoutSession(logItems);
            }
            else
            {
                request = MakeLogRequestWithSession(logItems);
            }

            var promise = new Promise<CyrodorVoid, Error>();
            // The data model result is dropped: success fulfils the void promise with null, and
            // errors are forwarded as they are.
            Promise<DataModel, Error> req = requestManager.QueueRequest(request);
            req.OnThen += d => promise.Fulfill(null);
            req.OnOtherwise += promise.Fail;
            return promise;
        }

        /// <inheritdoc />
        public Promise<CyrodorVoid, Error> LogPlay(IEnumerable<LogPlayItem> logItems)
        {
            // The cast throws InvalidCastException if the factory returns another type for this
            // request type.
            var request = (KaraokeLogStreamingPlayRequest)requestFactory.Get(BaseRequest.RequestType.KaraokeLogStreamingPlay);
            // Unlike navigation logging, this path has no branch on the token, so the request is
            // sent with whatever token is held, null included.
            request.Token = sessionToken;
            request.LogPlayItems = logItems;

            var promise = new Promise<CyrodorVoid, Error>();
            Promise<DataModel, Error> req = requestManager.QueueRequest(request);
            req.OnThen += d => promise.Fulfill(null);
            req.OnOtherwise += promise.Fail;
            return promise;
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="disposing">bool that indicate if we are disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the event handlers are released, and only on the explicit disposing path.
            if (disposing && login != null)
            {
                login.OnSessionRefreshed -= SessionRefreshed;
                login.OnSessionLogOff -= OnSessionLogOff;
            }
        }

        /// <summary>
        /// Builds a navigation log without a token, identified instead by device id, language,
        /// platform and product from the server config, stamped with the current time from the time
        /// provider.
        /// </summary>
        private BaseRequest MakeLogRequestWithoutSession(IEnumerable<LogItem> logItems)
        {
            var request = (LogNavigationEventWithoutSession)requestFactory.Get(BaseRequest.RequestType.LogNavigationEventWithoutSession);
            request.DeviceId = serverConfig.DeviceId;
            request.Language = serverConfig.Language;
            request.Platform = serverConfig.Platform;
            request.Product = serverConfig.Product;
            request.ClientTime = timeProvider.Now();
            // The items are enumerated once and copied into the request's own list, and a null
            // sequence throws here.
            foreach (LogItem logItem in logItems)
            {
                request.LogItems.Add(logItem);
            }

            return request;
        }

        private BaseRequest MakeLogRequestWithSession(IEnumerable<LogItem> logItems)
        {
            var request = (LogNavigationEvent)requestFactory.Get(BaseRequest.RequestType.LogNavigationEvent);
            request.Token = sessionToken;
            foreach (LogItem logItem in logItems)
            {
                request.LogItems.Add(logItem);
            }

            return request;
        }
        private void OnSessionLogOff()
        {
            // Clearing the token makes later navigation logs take the path without a session.
            sessionToken = null;
        }
        private void SessionRefreshed(Session newSession)
        {
            sessionToken = newSession.Token;
        }
    }
}
