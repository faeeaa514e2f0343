/*
 * Runs queued actions on one dedicated thread that the impl creates. The thread drains the queue,
 * then sleeps on an AutoResetEvent until QueueAction or Dispose signals it. Dispose sets a quit
 * flag and wakes the thread. The loop then ends after its current drain, and the thread itself
 * disposes the queue and the event.
 */
using System;
using System.Threading;

namespace Cyrodor.UI.Core.API.Threading
{
	public class ThreadQueue : IDisposable
	{
		private readonly AutoResetEvent autoEvent = new AutoResetEvent(false);
		private readonly SynchronizationContext context;
		private readonly IThreadQueueImpl impl;
		private readonly ActionQueue queue = new ActionQueue();

		private bool quitThread;

		public int ThreadIdentifier { get; }

		public ThreadQueue(SynchronizationContext synchronizationContext, IThreadQueueImpl threadQueueImpl)
		{
			context = synchronizationContext;
			impl = threadQueueImpl;
			// The thread starts inside the constructor, so ExecuteActionLoop may already be
			// running before the constructor returns.
			ThreadIdentifier = impl.CreateAndStartThread(ExecuteActionLoop);
		}

		public void Cancel(Action action)
		{
			queue.Cancel(action);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void ExecuteActionLoop()
		{
			if (context != null)
			{
				// Runs on the worker thread, so the context is installed for the thread that
				// executes the actions.
				impl.SetSynchronizationContext(context);
			}

			while (!quitThread)
			{
				ExcecuteActionInQueue();
				// An AutoResetEvent keeps a Set that arrives during a drain. The next WaitOne then
				// returns at once and the new action is not left waiting.
				autoEvent.WaitOne();
			}

			queue.Dispose();
			autoEvent.Dispose();
		}

		public void QueueAction(Action action)
		{
			queue.QueueAction(action);
			// Enqueue first, then signal, so the woken thread finds the action.
			autoEvent.Set();
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The loop sees the flag after the wake below, so actions still in the queue at
				// that point are not run.
				quitThread = true;
				autoEvent.Set();
			}
		}

		protected virtual void ExcecuteActionInQueue()
		{
			Action action;

			do
			{
				// The loop treats null as an empty queue. It keeps popping until then, so one
				// wake-up runs every pending action.
				action = queue.PopFirst;
				if (action != null)
				{
					action();
				}
			} while (action != null);
		}
	}
}
