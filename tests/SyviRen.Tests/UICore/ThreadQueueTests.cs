/*
 * Drives ThreadQueue on a real background thread through a minimal IThreadQueueImpl and checks
 * that queued actions run in order on that thread and that cancelled ones are skipped.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Cyrodor.UI.Core.API.Threading;
using Xunit;

namespace SyviRen.Tests.UICore
{
    public class ThreadQueueTests
    {
        private sealed class ThreadImpl : IThreadQueueImpl
        {
            public int CreateAndStartThread(Action threadFunction)
            {
                // A background thread does not keep the test process alive if the queue's loop
                // never ends.
                var thread = new Thread(() => threadFunction()) { IsBackground = true };
                thread.Start();
                return thread.ManagedThreadId;
            }

            public void SetSynchronizationContext(SynchronizationContext syncContext) => SynchronizationContext.SetSynchronizationContext(syncContext);
        }

        [Fact]
        public void QueuedActionsRunInOrderOnTheQueueThreadAndCancelledOnesAreSkipped()
        {
            var ran = new List<string>();
            var threads = new List<int>();
            var done = new ManualResetEventSlim();
            var gate = new ManualResetEventSlim();
            using var queue = new ThreadQueue(null, new ThreadImpl());

            Action cancelled = () => ran.Add("cancelled");
            // The first action holds the queue thread on the gate, so Cancel below runs while both
            // cancelled entries are still waiting; without it they could run before being
            // cancelled.
            queue.QueueAction(() => gate.Wait());
            queue.QueueAction(() => { ran.Add("first"); threads.Add(Environment.CurrentManagedThreadId); });
            queue.QueueAction(cancelled);
            queue.QueueAction(() => ran.Add("second"));
            queue.QueueAction(cancelled);
            queue.QueueAction(() => done.Set());
            // One Cancel with the delegate skips both entries queued with it, as the expected list
            // shows.
            queue.Cancel(cancelled);
            gate.Set();

            Assert.True(done.Wait(TimeSpan.FromSeconds(5)));
            Assert.Equal(new[] { "first", "second" }, ran);
            Assert.Equal(queue.ThreadIdentifier, threads[0]);
        }
    }
}
