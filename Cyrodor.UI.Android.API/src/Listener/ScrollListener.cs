using System;
using Android.Widget;
using Java.Lang;

namespace Cyrodor.UI.Android.API.Listener
{
	/// <summary>
	/// Provides a listener for the list scrolled and list scrolled state changed event.
	/// </summary>
	public class ScrollListener : Java.Lang.Object, AbsListView.IOnScrollListener
	{
		/// <summary>
		/// The action performed when the OnScroll event is invoked.
		/// </summary>
		private Action<AbsListView, Int32, Int32, Int32> onScrollDelegate;

		/// <summary>
		/// The action performed when the OnsScrollStateChanged event is invoked.
		/// </summary>
		private Action<AbsListView, ScrollState> onScrollStateDelegate;

		/// <summary>
		/// The target that the ScrollListener is attached too.
		/// </summary>
		private AbsListView target;

		/// <summary>
		/// Attaches the specified target.
		/// </summary>
		/// <param name="targetView">Target to attach to.</param>
		public void Attach( AbsListView targetView, Action<AbsListView, Int32, Int32, Int32> scrollAction, Action<AbsListView, ScrollState> scrollStateAction )
		{
			// First detach from whatever it was already attached to - Fail safe.
			Detach();

			// A null target throws when the listener is set below, after the old target has
			// already been detached.
			this.target = targetView;
			this.onScrollDelegate = scrollAction;
			this.onScrollStateDelegate = scrollStateAction;
			// A list view holds one scroll listener, so this replaces any listener set before,
			// including one from another object.
			this.target.SetOnScrollListener( this );
		}

		/// <summary>
		/// Detaches this instance from all targets.
		/// </summary>
		public void Detach()
		{
			// Clean up the previously attached target
			if ( this.target != null )
			{
				// Setting null clears whatever scroll listener the list holds, even one set after
				// this instance attached.
				this.target.SetOnScrollListener( null );
				// The delegates are cleared only when a target was attached, so Detach on a fresh
				// instance leaves them as they are.
				this.onScrollDelegate = null;
				this.onScrollStateDelegate = null;
				this.target = null;
			}
		}

		/// <summary>
		/// Invoked when the visible items on the list are scrolled. <seealso cref="Android.Widget.AbsListView.IOnScrollListener.OnScroll(Android.Widget.AbsListView, int, int, int)"/>
		/// </summary>
		/// <param name="view">View on which the scroll occurred.</param>
		/// <param name="firstVisibleItem">Position of first visible item.</param>
		/// <param name="visibleItemCount">Number of item visible.</param>
		/// <param name="totalItemCount">Total number of items.</param>
		public void OnScroll( AbsListView view, Int32 firstVisibleItem, Int32 visibleItemCount, Int32 totalItemCount )
		{
			// The null-conditional call keeps scroll events that arrive after Detach harmless.
			this.onScrollDelegate?.Invoke( view, firstVisibleItem, visibleItemCount, totalItemCount );
		}

		/// <summary>
		/// Invoked when the scroll state changed. <seealso cref="Android.Widget.AbsListView.IOnScrollListener.OnScrollStateChanged(Android.Widget.AbsListView, Android.Widget.ScrollState)"/>
		/// </summary>
		/// <param name="view">View on which the scroll change occurred.</param>
		/// <param name="scrollState">New scroll state.</param>
		public void OnScrollStateChanged( AbsListView view, ScrollState scrollState )
		{
			this.onScrollStateDelegate?.Invoke( view, scrollState );
		}
	}
}
