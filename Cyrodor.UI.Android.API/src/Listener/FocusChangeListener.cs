using System;
using Android.Views;
using Java.Lang;

namespace Cyrodor.UI.Android.API.Listener
{
	/// <summary>
	/// Provides View.IOnFocusChangeListener for multiple targets.
	/// </summary>
	public class FocusChangeListener : Java.Lang.Object, View.IOnFocusChangeListener
	{
		/// <summary>
		/// The action performed when the FocusChanged event is invoked.
		/// </summary>
		private Action<View, bool> focusChangeDelegate;

		/// <summary>
		/// The targets attached to by this listener.
		/// </summary>
		private View[] targets;

		/// <summary>
		/// Attaches the specified target.
		/// </summary>
		/// <param name="focusDelegate">The delegate to execute on focus change.</param>
		/// <param name="targetViews">Targets to attach to.</param>
		public void Attach( Action<View, bool> focusDelegate, params View[] targetViews )
		{
			// First detach from whatever it was already attached to - Fail safe.
			Detach();

			// The array is kept as given, not copied, so Detach clears exactly the views passed
			// here; null entries would throw in the loop below.
			this.targets = targetViews;
			this.focusChangeDelegate = focusDelegate;
			foreach ( View view in this.targets )
			{
				// A view holds one focus listener, so this replaces any listener set on it before.
				view.OnFocusChangeListener = this;
			}
		}

		/// <summary>
		/// Detaches this instance from all targets.
		/// </summary>
		public void Detach()
		{
			// Clean up the previously attached target
			if ( this.targets != null )
			{
				foreach ( View view in this.targets )
				{
					// Clearing each view's listener lets the native views stop calling back into
					// this object once it is detached.
					view.OnFocusChangeListener = null;
				}
				this.targets = null;
			}
			this.focusChangeDelegate = null;
		}

		/// <summary>
		/// Called when the focus state of a view has changed. <seealso cref="Android.Views.View.IOnFocusChangeListener.OnFocusChange(Android.Views.View, bool)"/>
		/// </summary>
		/// <param name="v">The view whose state has changed.</param>
		/// <param name="hasFocus">The new focus state of v.</param>
		public void OnFocusChange( View v, bool hasFocus )
		{
			// The delegate is called with no null check, so a focus event after Detach, or after
			// attaching with a null delegate, throws.
			this.focusChangeDelegate( v, hasFocus );
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or
		/// resetting unmanaged resources.
		/// </summary>
		/// <param name="disposing">If set to <c>true</c> disposing.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing == true )
			{
				try
				{
					// Detach can reach views whose native peers are already gone during disposal,
					// so failures here are ignored and base disposal still runs.
					Detach();
				}
				catch ( System.Exception )
				{
					//swallow any exepction when disposing
				}
			}

			base.Dispose( disposing );
		}
	}
}
