/*
 * Collapses repeated Start calls into one delayed run of ActionToExecute, posted on the UI thread
 * queue. If the device is offline when the delay ends, the run waits until connectivity returns.
 * Start, the timer callback, the connectivity handler and Dispose share timerStarted and
 * executeOnConnectionRestored under one lock. The action is invoked only after that lock is
 * released, so other threads calling Start are not blocked while it runs.
 */
using System;
using Plugin.Connectivity.Abstractions;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Communication.Implementation.Service
{
	public class BatchLogTimer : IDisposable
	{
		public int DelayInMS { get;  set; } = 5000;

		private readonly object lockObject = new object();

		private readonly InstanceHolder instanceHolder = new InstanceHolder();
		private readonly IUIThreadQueue uiThread;
		private readonly IConnectivityService connectivityService;

		private bool timerStarted;
		private bool executeOnConnectionRestored;

		public BatchLogTimer(IConnectivityService connectivityService, IUIThreadQueue uiThread)
		{
			this.uiThread = instanceHolder.Hold(uiThread);
			this.connectivityService = instanceHolder.Hold(connectivityService);
			this.connectivityService.OnConnectivityChanged += OnConnectivityChanged;
		}

		public void Start()
		{
			lock (lockObject)
			{
				if (!timerStarted)
				{
					timerStarted = true;
					// Only the first Start of a cycle schedules a run. With the 5000 ms default,
					// Start at 0 s and again at 2 s gives one run at 5 s. DelayInMS is read here,
					// so changing it affects only later cycles.
					uiThread.PostDelayed(OnTimerEnd, DelayInMS);
				}
			}
		}

		public Action ActionToExecute { get; set; }

		private void OnTimerEnd()
		{
			Action actionToExecute = null;
			lock (lockObject)
			{
				// After Dispose clears timerStarted, a callback that still fires does nothing
				// here.
				if (timerStarted)
				{
					timerStarted = false;
					if (connectivityService.IsConnected)
					{
						actionToExecute = ActionToExecute;
					}
					else
					{
						executeOnConnectionRestored = true;
					}
				}
			}
			actionToExecute?.Invoke();
		}

		public void Dispose()
		{
			lock (lockObject)
			{
				if (timerStarted)
				{
					uiThread.Cancel(OnTimerEnd);
				}
				timerStarted = false;
				connectivityService.OnConnectivityChanged -= OnConnectivityChanged;
			}
			instanceHolder.Dispose();
		}

		private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs connectivityArgs)
		{
			Action actionToExecute = null;
			lock (lockObject)
			{
				if (connectivityArgs.IsConnected && executeOnConnectionRestored)
				{
					executeOnConnectionRestored = false;
					actionToExecute = ActionToExecute;
				}
			}
			actionToExecute?.Invoke();
		}
	}
}
