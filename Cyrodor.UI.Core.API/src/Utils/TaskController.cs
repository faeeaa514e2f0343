/*
 * Awaits one task and routes its outcome to callbacks: the result to the success callback, a
 * TaskCanceledException to CallbackCancel and other exceptions to CallbackException, then
 * CallbackAllDone runs and the controller disposes itself. Every callback runs under the same lock
 * as Dispose and only while the controller is not disposed, so once disposal has run no further
 * callback fires. Callers can also take a lazily created CancellationTokenSource, which Dispose
 * cancels.
 */
namespace Cyrodor.UI.Core.API.Utils
{
    using System.Threading.Tasks;
    using System;
    using System.Threading;

    public class TaskController : IDisposable
    {
        CancellationTokenSource cancellationTokenSource;

        readonly object lockObject = new object();

        public Action CallbackAllDone { get; set; }

        public Action CallbackCancel { get; set; }

        public Action<Exception> CallbackException { get; set; }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// This is async void, so the caller cannot await it, and an exception rethrown here is
        /// raised on the captured synchronization context instead of being returned.
        /// </summary>
        public async void AsyncWaitForResult<TResult>(Task<TResult> task, Action<TResult> successCallback)
        {
            try
            {
                TResult result = await task;
                    
                lock (lockObject)
                {
                    if (!IsDisposed)
                    {
                        successCallback?.Invoke(result);
                    }
                }
            }
            catch (TaskCanceledException)
            {
                // Only TaskCanceledException counts as cancellation; a plain
                // OperationCanceledException reaches the general handler below.
                lock (lockObject)
                {
                    if (!IsDisposed)
                    {
                        CallbackCancel?.Invoke();
                    }
                }
            }
            catch (Exception ex)
            {
                lock (lockObject)
                {
                    if (!IsDisposed)
                    {
                        if (CallbackException != null)
                        {
                            CallbackException(ex);
                        }
                        else
                        {
                            // Without a CallbackException handler the exception is rethrown; the
                            // finally block still runs CallbackAllDone and Dispose.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                lock (lockObject)
                {
                    if (!IsDisposed)
                    {
                        CallbackAllDone?.Invoke();
                    }
                }

                // Disposing after every outcome makes each controller good for a single wait.
                Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public CancellationTokenSource GetCancellationTokenSource()
        {
            lock (lockObject)
            {
                if (cancellationTokenSource == null)
                {
                    cancellationTokenSource = new CancellationTokenSource();
                }
            }

            return cancellationTokenSource;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (lockObject)
                {
                    IsDisposed = true;
                    // Cancelling before disposing signals any task holding the token; the source
                    // is then dropped and the callbacks cleared.
                    cancellationTokenSource?.Cancel();
                    cancellationTokenSource?.Dispose();
                    cancellationTokenSource = null;
                    CallbackCancel = null;
                    CallbackException = null;
                    CallbackAllDone = null;
                }
            }
        }
    }
}
