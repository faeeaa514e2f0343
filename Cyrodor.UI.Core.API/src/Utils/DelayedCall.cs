/*
 * Runs a function only after two things are both true: a delay started with StartDelay has
 * elapsed, and a value has arrived through DelayedAction. They may happen in either order. For
 * example, after StartDelay(300), a value arriving at 100 ms is held and the function runs at 300
 * ms, while a value arriving at 500 ms runs the function at once.
 */
using System;
using Cyrodor.UI.Core.API.Threading;

namespace Cyrodor.UI.Core.API.Utils
{
	public class DelayedCall<T>
	{
		public Action<T> DelayedAction { get; private set; }

		/// <summary>
		/// Must be set before StartDelay or Cancel, both of which use it directly.
		/// </summary>
		public IThreadQueue ThreadQueue
		{ get; set; }

		public DelayedCall(Action<T> functionToDelay)
		{
			this.function = functionToDelay;

			this.DelayedAction = (b) =>
				{
					this.data = b;
					this.dataAvailable = true;
					this.CheckToContinue();
				};
		}
		public void Cancel()
		{
			this.running = false;
			this.dataAvailable = false;
			this.function = null;
			this.DelayedAction = null;
			this.data = default(T);
			this.ThreadQueue.Cancel(this.DelayTimerDone);
		}
	
		public void StartDelay(int milliseconds)
		{
			this.ThreadQueue.PostDelayed(this.DelayTimerDone, milliseconds);
			this.running = true;
		}

		private void CheckToContinue()
		{
			// The flags stay set after the function runs, so each further call to DelayedAction
			// runs it again immediately.
			if(this.running && this.delayDone && this.dataAvailable)
				this.function(this.data);
		}

		private void DelayTimerDone()
		{
			this.delayDone = true;
			this.CheckToContinue();
		}

		private T data;
		private bool dataAvailable;
		private bool delayDone;
		private Action<T> function;
		private bool running;
	}
}
