using System;
using Android.Views;
using Java.Lang;

namespace Cyrodor.UI.Android.API.Listener
{
	/// <summary>
	/// Provides a wrapper for the OnTouchListener delegate.
	/// </summary>
	public class TouchListener : Java.Lang.Object, View.IOnTouchListener
	{
		/// <summary>
		/// Target which the listener has been attached to.
		/// </summary>
		private View target;

		/// <summary>
		/// Delegate executed on Touch action.
		/// </summary>
		private Func<View, MotionEvent, bool> touchActionDelegate;

		/// <summary>
		/// Attaches this instance to the specified targets.
		/// </summary>
		/// <param name="targetView">Target to attach to.</param>
		public void Attach( View targetView, Func<View, MotionEvent, bool> touchDelegate )
		{
			// First detach from whatever it was already attached to - Fail safe.
			Detach();

			// Attach to the actual View.
			this.target = targetView;
			this.touchActionDelegate = touchDelegate;
			// A view holds one touch listener, so this replaces any set before.
			this.target.SetOnTouchListener( this );
		}

		/// <summary>
		/// Detaches this instance from its attached target.
		/// </summary>
		public void Detach()
		{
			// Clean up the previously attached target
			if ( this.target != null )
			{
				// Clearing the listener returns touch handling on the view to its default.
				this.target.SetOnTouchListener( null );
				this.touchActionDelegate = null;
				this.target = null;
			}
		}

		/// <summary>
		/// Called when a touch event is dispatched to a view. <seealso cref="View.IOnTouchListener.OnTouch(View, MotionEvent)"/>
		/// </summary>
		/// <param name="v">The view the touch event has been dispatched to.</param>
		/// <param name="e">The MotionEvent object containing full information about the event.</param>
		/// <returns>True if the listener has consumed the event, false otherwise.</returns>
		public bool OnTouch( View v, MotionEvent e )
		{
			// The delegate's result decides whether the event is consumed; there is no null check,
			// so a touch after Detach throws.
			return this.touchActionDelegate( v, e );
		}
	}
}
