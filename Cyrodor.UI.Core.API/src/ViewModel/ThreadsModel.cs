/*
 * Model that also carries a thread set. It takes its UI queue from threads.Ui and registers
 * threads with the InstanceHolder that Model.Dispose disposes.
 */
using Cyrodor.UI.Core.API.Threading;

namespace Cyrodor.UI.Core.API.ViewModel
{
	public class ThreadsModel : Model
	{
		protected IThreads Threads { get; }

		protected internal ThreadsModel(IThreads threads) : base(threads.Ui)
		{
			this.Threads = this.InstanceHolder.Hold(threads);
		}
	}
}
