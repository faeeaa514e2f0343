/*
 * Starts a dedicated LooperThread carrying a WorkerSyncContext tied to this queue, then builds a
 * handler on that thread's looper and wraps it in a RunnableQueue. Context must be set before
 * Start so Run installs it. ThreadIdentifier blocks until the thread has recorded its id.
 */
using Cyrodor.UI.Core.API.Threading;

namespace Cyrodor.UI.Android.API.Threading
{
    public class WorkerThreadQueue : BaseThreadQueue, IWorkerThreadQueue
    {
        readonly LooperThread thread;

        public WorkerThreadQueue()
        {
            var context = new WorkerSyncContext(this);

            this.thread = new LooperThread("WorkerThread")
            {
                Context = context
            };
            this.thread.Start();

            ThreadHandler = new global::Android.OS.Handler(thread.Looper);
            ThreadId = thread.ThreadIdentifier;

            Queue = new RunnableQueue(ThreadHandler);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Quit stops the looper, so messages still queued on the thread are not run.
                thread?.Quit();
                thread?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
