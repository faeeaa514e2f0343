/*
 * Base class for raising PropertyChanged. The backing delegate starts as a no-op, so raising never
 * needs a null check. Adding a handler that is already subscribed is ignored.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Cyrodor.UI.Core.API.Utils
{
	[DataContract(Name = "NotifyProperty", Namespace = "Cyrodor.UI.Core.API.Utils")]
	public class NotifyProperty : INotifyPropertyChanged, System.IDisposable
	{
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if(!this.propertyChanged.GetInvocationList().Contains(value))
					this.propertyChanged += value;
			}
			remove => this.propertyChanged -= value;
		}

		public void Dispose()
		{
			// IsDisposed makes Dispose(bool) run only once, even if Dispose is called again.
			if(!this.IsDisposed)
			{
				this.IsDisposed = true;
				this.Dispose(true);
			}
			
			System.GC.SuppressFinalize(this);
		}

		protected bool IsDisposed { get; private set; }

		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Replacing the delegate with a no-op drops every subscriber while keeping later
				// raises harmless.
				this.propertyChanged = (b, c) => { };
			}
		}

		protected virtual void NotifyPropertyChanged(string propertyName)
		{
			this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		private PropertyChangedEventHandler propertyChanged = (b, c) => { };
	}
}
