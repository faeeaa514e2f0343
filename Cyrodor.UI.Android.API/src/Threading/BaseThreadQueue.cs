using System;
using System.Threading;
using Cyrodor.UI.Core.API.Threading;

namespace Cyrodor.UI.Android.API.Threading
{
    /// <summary>
    /// Queue of work for one looper thread: subclasses set the handler, the thread id and the
    /// runnable queue that posts through the handler.
    /// </summary>
    public abstract class BaseThreadQueue : IThreadQueue
    {
        protected global::Android.OS.Handler ThreadHandler { get; set; }

        internal RunnableQueue Queue { get; set; }

        public int ThreadId { get; protected set; }

        /// <summary>
        /// Runs the action at once when called on the queue's thread, else posts it.
        /// </summary>
        public void Call(Action action)
        {
            if (IsOnSameThread())
            {
                action();
            }
            else
            {
                Post(action);
            }
        }

        public void Cancel(Action action)
        {
            Queue?.RemoveAll(action);
        }

        public bool IsOnSameThread()
        {
            return Thread.CurrentThread.ManagedThreadId == ThreadId;
        }

        public void Post(Action action)
        {
            Queue?.Add(action, 0);
        }

        public void PostDelayed(Action action, long delayInMs)
        {
            Queue?.Add(action, delayInMs);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Queue?.Dispose();
                Queue = null;
                ThreadHandler?.Dispose();
                ThreadHandler = null;
            }
        }
    }
}
