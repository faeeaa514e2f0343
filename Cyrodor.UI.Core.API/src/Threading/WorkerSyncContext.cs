/*
 * Directs asynchronous posts to a worker thread queue. Each Post wraps the callback and its state
 * into a parameterless action for the queue.
 */
using System.Threading;

namespace Cyrodor.UI.Core.API.Threading {
	public sealed class WorkerSyncContext : SynchronizationContext {

		private readonly IWorkerThreadQueue queue;

		public WorkerSyncContext( IWorkerThreadQueue workerQueue) {
			queue = workerQueue;
		}

		/// <summary>
		/// Only Post is overridden. Send keeps the base SynchronizationContext behaviour, which
		/// runs the callback inline on the caller's thread.
		/// </summary>
		public override void Post( SendOrPostCallback d, object state ) {
			queue.Post( ()=> {
				d.Invoke( state );
			} );
		}
	}
}
