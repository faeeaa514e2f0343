/*
 * Turns Cast session lifecycle callbacks into optional delegates, logging each event before
 * invoking the matching action if one is set. The session object and extra arguments such as the
 * session id and wasSuspended are not passed on. A failed resume is reported through
 * SessionStartFailedAction, so subscribers see failed starts and failed resumes the same way.
 */
using System;
using Android.Gms.Cast;
using Android.Gms.Cast.Framework;
using Java.Lang;
using Cyrodor.Chromecast.Core.API.Logs;

namespace Cyrodor.Chromecast.Android.API.Listener
{
    /// <summary>
    /// Session manager listener.
    /// </summary>
    class SessionManagerListener : Java.Lang.Object, ISessionManagerListener
    {
        #region Properties

        /// <summary>
        /// Receives the error code from OnSessionEnded.
        /// </summary>
        public Action<int> SessionEndedAction
        {
            set;

            get;
        }

        public Action SessionEndingAction
        {
            set;

            get;
        }

        public Action SessionResumedAction
        {
            set;

            get;
        }

        public Action SessionResumingAction
        {
            set;

            get;
        }

        public Action SessionStartedAction
        {
            set;

            get;
        }

        /// <summary>
        /// Called with the error code from both OnSessionStartFailed and OnSessionResumeFailed.
        /// </summary>
        public Action<int> SessionStartFailedAction
        {
            set;

            get;
        }

        public Action SessionStartingAction
        {
            set;

            get;
        }

        /// <summary>
        /// Declared with a long parameter; the int reason from OnSessionSuspended is widened when
        /// passed in.
        /// </summary>
        public Action<long> SessionSuspendedAction
        {
            set;

            get;
        }

        #endregion

        #region Public Methods

        public void OnSessionEnded(Java.Lang.Object session, int error)
        {
            ChromecastLogs.LogInfo("OnSessionEnded");
            SessionEndedAction?.Invoke(error);
        }

        public void OnSessionEnding(Java.Lang.Object session)
        {
            ChromecastLogs.LogInfo("OnSessionEnding");
            SessionEndingAction?.Invoke();
        }

        public void OnSessionResumed(Java.Lang.Object session, bool wasSuspended)
        {
            ChromecastLogs.LogInfo("OnSessionResumed");
            SessionResumedAction?.Invoke();
        }

        public void OnSessionResumeFailed(Java.Lang.Object session, int error)
        {
            ChromecastLogs.LogInfo("OnSessionResumeFailed");
            // Routed to the start-failed action, since no separate resume-failed action exists.
            SessionStartFailedAction?.Invoke(error);
        }

        public void OnSessionResuming(Java.Lang.Object session, string sessionId)
        {
            ChromecastLogs.LogInfo("OnSessionResuming");
            SessionResumingAction?.Invoke();
        }

        public void OnSessionStarted(Java.Lang.Object session, string sessionId)
        {
            ChromecastLogs.LogInfo("OnSessionStarted");
            SessionStartedAction?.Invoke();
        }

        public void OnSessionStartFailed(Java.Lang.Object session, int error)
        {
            // Logged as an error including the code, unlike the informational logs of the other
            // events.
            ChromecastLogs.LogError("OnSessionStartFailed with error code " + error.ToString());
            SessionStartFailedAction?.Invoke(error);
        }

        public void OnSessionStarting(Java.Lang.Object session)
        {
            ChromecastLogs.LogInfo("OnSessionStarting");
            SessionStartingAction?.Invoke();
        }

        public void OnSessionSuspended(Java.Lang.Object session, int reason)
        {
            // Logged as a warning with the reason code before the action is invoked.
            ChromecastLogs.LogWarning("OnSessionSuspended with reason code " + reason.ToString());
            SessionSuspendedAction?.Invoke(reason);
        }

        #endregion
    }
}
