/*
 * Runs a stored callback once, after a delay that doubles with each retry up to a cap, and holds
 * it back while the connectivity service reports no connection. StartRetry stores the callback and
 * either posts OnTimerDone to the UI queue or marks the callback as waiting. When connectivity
 * returns, a waiting callback is invoked directly. When connectivity is lost, any pending post is
 * cancelled, and if one was active the delay is reset and the callback marked waiting. State is
 * guarded by lockObject, but callbacks run outside it, and Dispose cancels and unsubscribes from
 * connectivity events.
 */
using System;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;

namespace Cyrodor.UI.Core.API.Retry
{
    public class NetworkRetryCallback : IDisposable
    {
        readonly object lockObject = new object();
        readonly IConnectivityService connectivityService;
        readonly IUIThreadQueue uiThread;
        /// <summary>
        /// Delay used for the next timer post; it doubles after each post and is capped at
        /// MaxRetryDelay.
        /// </summary>
        int currentRetryDelay;
        Action retryCallback;
        /// <summary>
        /// True while a callback is parked until connectivity returns.
        /// </summary>
        bool waitingToRetry;
        public int MaxRetryDelay { get; set; } = 30000;
        public int MinRetryDelay { get; set; } = 100;
        public bool IsActive { get; private set; }
        public NetworkRetryCallback(IConnectivityService connectivityService, IUIThreadQueue uiThread)
        {
            this.connectivityService = connectivityService;
            this.uiThread = uiThread;
            // Copies the default at construction, so a later change to MinRetryDelay only takes
            // effect through ResetDelay.
            currentRetryDelay = MinRetryDelay;
            connectivityService.OnConnectivityChanged += OnConnectivityChanged;
        }
        public void CancelRetry()
        {
            lock (lockObject)
            {
                retryCallback = null;
                StopTimer();
                waitingToRetry = false;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public void ResetDelay()
        {
            currentRetryDelay = MinRetryDelay;
        }
        public void StartRetry(Action callback)
        {
            lock (lockObject)
            {
                retryCallback = callback;
                if (connectivityService.IsConnected)
                {
                    // Does nothing if a timer is already pending, so a second StartRetry only
                    // replaces the callback that the pending timer will run.
                    StartTimer();
                }
                else
                {
                    waitingToRetry = true;
                }
            }
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CancelRetry();
                connectivityService.OnConnectivityChanged -= OnConnectivityChanged;
            }
        }
        void OnConnectivityChanged(object sender, ConnectivityEventArgs connectivityArgs)
        {
            Action callback = null;
            lock (lockObject)
            {
                if (connectivityArgs.IsConnected)
                {
                    if (waitingToRetry)
                    {
                        waitingToRetry = false;
                        callback = retryCallback;
                    }
                }
                else
                {
                    if (IsActive)
                    {
                        ResetDelay();
                        waitingToRetry = true;
                    }
                    StopTimer();
                }
            }

            // Invoked after the lock is released, so arbitrary callback code does not run while
            // holding lockObject.
            callback?.Invoke();
        }
        void OnTimerDone()
        {
            Action callback = null;
            lock (lockObject)
            {
                if (IsActive)
                {
                    IsActive = false;
                    callback = retryCallback;
                    // Cleared so that one StartRetry leads to at most one timer-driven invocation.
                    retryCallback = null;
                }
            }

            callback?.Invoke();
        }
        void StartTimer()
        {
            lock (lockObject)
            {
                if (!IsActive)
                {
                    IsActive = true;
                    // With the defaults, successive posts wait 100, 200, 400, 800 ms and so on up
                    // to 25600 ms, then 30000 ms from then on, because 51200 is capped to 30000.
                    int retryDelay = Math.Min(MaxRetryDelay, currentRetryDelay);
                    // Doubling stops at the cap, so a long run of retries stays within int.
                    currentRetryDelay = (int)Math.Min((long)currentRetryDelay * 2, MaxRetryDelay); //each retry is twice as long
                    uiThread.PostDelayed(OnTimerDone, retryDelay);
                }
            }
        }
        void StopTimer()
        {
            lock (lockObject)
            {
                if (IsActive)
                {
                    IsActive = false;
                    // IsActive gates this call, so a cancel is only sent while a post is pending.
                    uiThread.Cancel(OnTimerDone);
                }
            }
        }
    }
}
