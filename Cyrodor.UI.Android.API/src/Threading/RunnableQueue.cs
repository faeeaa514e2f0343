/*
 * Posts Actions to an Android Handler, optionally delayed, while reusing pooled RunnableAction
 * wrappers. Each distinct Action maps to one wrapper in lookup. Posting the same Action again
 * raises its RefCount and posts the same Runnable again. When a post fires, Execute lowers the
 * count, returns the wrapper to the pool at zero, and then invokes the action. RemoveAll cancels
 * every pending post of one Action, and Dispose cancels everything and turns later calls into
 * no-ops; lockObject guards all shared state.
 */
using System;
using System.Collections.Generic;

namespace Cyrodor.UI.Android.API.Threading
{
    class RunnableQueue
    {
        private readonly object lockObject = new object();

        /// <summary>
        /// This is only the initial pool size; the pool grows without a cap when wrappers are
        /// recycled.
        /// </summary>
        private const int MAX_COUNT = 10;
        private Queue<RunnableAction> unusedRunnable = new Queue<RunnableAction>();
        /// <summary>
        /// Keyed by delegate equality, which compares target and method.
        /// </summary>
        private Dictionary<Action, RunnableAction> lookup = new Dictionary<Action, RunnableAction>();
        private global::Android.OS.Handler handler;

        private bool isDisposed;

        public RunnableQueue(global::Android.OS.Handler threadHandler)
        {
            isDisposed = false;

            for (int ndx = 0; ndx < MAX_COUNT; ++ndx)
            {
                unusedRunnable.Enqueue(new RunnableAction(Execute));
            }

            this.handler = threadHandler;
        }

        public void Add(Action action, long delayInMs)
        {
            lock (lockObject)
            {
                if (!isDisposed)
                {
                    var runnable = GetLookupRunnable(action);
                    if (runnable == null)
                    {
                        runnable = GetNewRunnable();
                        runnable.Action = action;
                        runnable.RefCount = 1;
                        lookup.Add(action, runnable);
                    }
                    else
                    {
                        // Example: Add(a, 0) twice gives RefCount 2 and two posts; the first run
                        // drops the count to 1, and the second drops it to 0 and recycles the
                        // wrapper.
                        runnable.RefCount++;
                    }

                    handler.PostDelayed(runnable.Runnable, delayInMs);
                }
            }
        }

        public void Dispose()
        {
            lock (lockObject)
            {
                if (!isDisposed)
                {
                    isDisposed = true;

                    while (unusedRunnable.Count > 0)
                    {
                        RunnableAction runnable = unusedRunnable.Dequeue();
                        runnable.Dispose();
                    }

                    foreach (var kvp in lookup)
                    {
                        // Pending posts are removed before disposal so none can fire on a disposed
                        // Runnable.
                        handler.RemoveCallbacks(kvp.Value.Runnable);
                        kvp.Value.Dispose();
                    }
                    lookup.Clear();

                    handler = null;
                }
            }
        }

        public void RemoveAll(Action action)
        {
            lock (lockObject)
            {
                if (!isDisposed)
                {
                    var runnable = GetLookupRunnable(action);
                    if (runnable != null)
                    {
                        lookup.Remove(action);

                        // RemoveCallbacks drops every pending post of this Runnable, which is why
                        // one call cancels the whole count.
                        handler.RemoveCallbacks(runnable.Runnable);
                        runnable.Clear();
                        unusedRunnable.Enqueue(runnable);
                    }
                }
            }
        }

        private void Execute(RunnableAction runnableAction)
        {
            Action action = null;

            lock (lockObject)
            {
                // A post that fires after Dispose does nothing.
                if (!isDisposed && runnableAction != null)
                {
                    // The action is captured before Clear, because the wrapper may be recycled and
                    // reused.
                    action = runnableAction.Action;
                    
                    runnableAction.RefCount--;
                    if (runnableAction.RefCount == 0)
                    {
                        lookup.Remove(action);
                        runnableAction.Clear();
                        unusedRunnable.Enqueue(runnableAction);
                    }
                }
            }

            // Invoked outside the lock, so other threads calling Add or RemoveAll are not blocked
            // while the action runs.
            action?.Invoke();
        }

        private RunnableAction GetLookupRunnable(Action action)
        {
            RunnableAction runnable;
            if (lookup.TryGetValue(action, out runnable))
            {
                return runnable;
            }
            return null;
        }

        private RunnableAction GetNewRunnable()
        {
            // Creates a fresh wrapper when the pool is empty.
            return unusedRunnable.Count > 0 ? unusedRunnable.Dequeue() : new RunnableAction(Execute);
        }
    }
}
