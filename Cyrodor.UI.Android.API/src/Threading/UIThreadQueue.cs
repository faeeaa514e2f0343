/*
 * Builds a thread queue bound to Android's main looper by creating a handler for it, recording the
 * main thread's managed id, and wrapping the handler in a RunnableQueue. When constructed off the
 * main thread, it posts a lambda to obtain that id.
 */
using System.Threading;

using Cyrodor.UI.Core.API.Threading;

namespace Cyrodor.UI.Android.API.Threading
{
    public class UIThreadQueue : BaseThreadQueue, IUIThreadQueue
    {
        public UIThreadQueue()
        {
            ThreadHandler = new global::Android.OS.Handler(global::Android.OS.Looper.MainLooper);

            if (global::Android.OS.Looper.MainLooper == global::Android.OS.Looper.MyLooper())
            {
                ThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            }
            else
            {
                var manualReset = new ManualResetEvent(false);
                ThreadHandler.Post(() =>
                {
                    ThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
                    manualReset.Set();
                });
                // The constructor returns only after the main thread has run the posted lambda.
                manualReset.WaitOne();
            }

            Queue = new RunnableQueue(ThreadHandler);
        }
    }
}
