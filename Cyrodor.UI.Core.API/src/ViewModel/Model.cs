/*
 * View-model base that posts every property notification to the UI queue. While
 * QueuePropertyChange is true, property names are collected in a dictionary, so duplicates
 * collapse, and all of them are sent in one post when it turns false. EnableCommand acts as a
 * gate. TryToExecuteCommand succeeds once and then refuses until Resume or ResetEnableCommand
 * re-enables it. For example, of two quick taps only the first executes.
 */
using System.Collections.Generic;
using System.Linq;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.ViewModel
{
	public class Model : NotifyProperty, IModel
	{
		public virtual bool EnableCommand
		{
			get => this.enableCommand;
			protected set
			{
				if(this.enableCommand == value)
					return;
				this.enableCommand = value;

				this.NotifyPropertyChanged(nameof(EnableCommand));
			}
		}

	
		public bool QueuePropertyChange
		{
			get => this.queuePropertyChange;
			set
			{
				if(this.queuePropertyChange == value)
					return;

				// The lock pairs with the one in NotifyPropertyChanged, so a name is never added
				// while the queue is being flushed. For example, with queueing on, changing A, B
				// and A again sends A and B once each when queueing is switched off.
				lock(this)
				{
					this.queuePropertyChange = value;
					if(this.queuePropertyChange)
					{
						if(this.propertyQueue == null)
							this.propertyQueue = new Dictionary<string, bool>(10);
					}
					else
					{
						string[] properties = this.propertyQueue.Keys.ToArray();
						this.propertyQueue.Clear();
						this.SendPropertiesChange(properties);
					}
				}
			}
		}

		protected internal Model(IUIThreadQueue uiThread)
		{
			// The UI queue is registered with InstanceHolder, which Dispose disposes.
			this.UIThread = this.InstanceHolder.Hold(uiThread);
		}

		public virtual void OnCreate()
		{
		}

		public virtual void Pause()
		{
		}

		public virtual void PauseTransitionComplete()
		{
		}

		public virtual void Resume()
		{
			this.ResetEnableCommand();
		}

		public virtual void ResumeTransitionComplete()
		{
		}

		protected IUIThreadQueue UIThread { get; }

		protected InstanceHolder InstanceHolder { get; } = new InstanceHolder();

		protected virtual void ResetEnableCommand()
		{
			this.EnableCommand = true;
		}

		protected virtual void SendPropertiesChange(string[] properties)
		{
			this.UIThread.Post(() =>
			{
				// Calling base.NotifyPropertyChanged goes straight to NotifyProperty's version,
				// bypassing the override below, so these names are not queued again.
				foreach(string property in properties)
					base.NotifyPropertyChanged(property);
			});
		}

		protected override void Dispose(bool disposing)
		{
			// InstanceHolder is disposed whatever the value of disposing, and before the base
			// drops subscribers.
			this.InstanceHolder.Dispose();
			base.Dispose(disposing);
		}

		protected override void NotifyPropertyChanged(string propertyName)
		{
			if(!this.QueuePropertyChange)
			{
				this.UIThread.Post(() =>
				{
					base.NotifyPropertyChanged(propertyName);
				});
				return;
			}

			lock(this)
			{
				// The flag is checked again under the lock. If queueing was turned off between the
				// first check and the lock, the change falls through and is posted directly.
				if(this.QueuePropertyChange)
				{
					this.propertyQueue[propertyName] = true;
					return;
				}
			}

			this.UIThread.Post(() =>
			{
				base.NotifyPropertyChanged(propertyName);
			});
		}

		protected bool TryToExecuteCommand()
		{
			if(this.EnableCommand)
			{
				this.EnableCommand = false;
				return true;
			}

			return false;
		}

		private Dictionary<string, bool> propertyQueue;

		private bool queuePropertyChange;

		private bool enableCommand = true;
	}
}
