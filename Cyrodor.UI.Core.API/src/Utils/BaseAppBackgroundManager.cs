/*
 * Tracks whether the app is in the background. Subclasses set the state, and listeners are told
 * only when it actually changes.
 */
using System;
using System.Linq;

namespace Cyrodor.UI.Core.API.Utils
{
	public abstract class BaseAppBackgroundManager : IAppBackgroundManager
	{
		public bool IsInBackground
		{
			get => this.isInBackground;
			protected set
			{
				if(this.isInBackground != value)
				{
					this.isInBackground = value;
					this.isInBackgroundChanged.Invoke(this, this.isInBackground);
				}
			}
		}

		/// <summary>
		/// A handler already in the invocation list is not added again, so it runs at most once per
		/// change.
		/// </summary>
		public event EventHandler<bool> IsInBackgroundChanged
		{
			add
			{
				if(!this.isInBackgroundChanged.GetInvocationList().Contains(value))
					this.isInBackgroundChanged += value;
			}
			remove => this.isInBackgroundChanged -= value;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
				this.isInBackgroundChanged = (b, c) => { };
		}

		private bool isInBackground;

		private EventHandler<bool> isInBackgroundChanged = (b, c) => { };
	}
}
