using System;
using AndroidX.ViewPager.Widget;
using Java.Lang;

namespace Cyrodor.UI.Android.API.Listener
{
	/// <summary>
	/// Permits the registration of callbacks to be invoked when the pages of a ViewPager change.
	/// </summary>
	public class PageChangeListener : Java.Lang.Object, ViewPager.IOnPageChangeListener
	{
		/// <summary>
		/// The target which the listener is assigned to.
		/// </summary>
		private ViewPager target;

		/// <summary>
		/// Gets or sets the page scrolled action.
		/// </summary>
		/// <value>The page scrolled action.</value>
		public Action<int, float, int> PageScrolledAction { get; set; }

		/// <summary>
		/// Gets or sets the state of the page scroll state changed action.
		/// </summary>
		/// <value>The state of the page scroll state changed action.</value>
		public Action<int> PageScrollStateChangedAction { get; set; }

		/// <summary>
		/// Gets or sets the page selected action.
		/// </summary>
		/// <value>The page selected action.</value>
		public Action<int> PageSelectedAction { get; set; }

		/// <summary>
		/// Attaches this listener to an existing ViewPager.
		/// </summary>
		/// <param name="targetView">ViewPager to attach this listener to.</param>
		public void Attach( ViewPager targetView )
		{
			// First detach from whatever it was already attached to - Fail safe.
			Detach();

			// Attach to the actual View.
			this.target = targetView;
			// AddOnPageChangeListener adds this listener alongside any others on the ViewPager, so
			// the Detach call above is what stops one instance registering twice.
			this.target.AddOnPageChangeListener( this );
		}

		/// <summary>
		/// Detaches this instance from its target.
		/// </summary>
		public void Detach()
		{
			// Clean up the previously attached target
			if ( this.target != null )
			{
				// Removing only this instance leaves other listeners on the ViewPager in place;
				// the actions stay set, so a later Attach reuses them.
				this.target.RemoveOnPageChangeListener( this );
				this.target = null;
			}
		}

		/// <summary>
		/// This method will be invoked when the current page is scrolled.
		/// </summary>
		/// <param name="position">The position of current scrolled page.</param>
		/// <param name="positionOffset">The percentage in form of float from 0.0 to 1.0, describing the offset from the position to the to left (toward 0) or right (toward count) of the current position.</param>
		/// <param name="positionOffsetPixels">The pixeloffset to the left or right of the current position.</param>
		void ViewPager.IOnPageChangeListener.OnPageScrolled ( int position, float positionOffset, int positionOffsetPixels )
		{
			// Each callback is optional; an unset action makes the event a no-op rather than an
			// error.
			this.PageScrolledAction?.Invoke( position, positionOffset, positionOffsetPixels );
		}

		/// <summary>
		/// This method will be invoked when the current ViewPager scroll state is changed.
		/// </summary>
		/// <param name="state">State the new scroll state.</param>
		void ViewPager.IOnPageChangeListener.OnPageScrollStateChanged ( int state )
		{
			this.PageScrollStateChangedAction?.Invoke( state );
		}

		/// <summary>
		/// This method will be invoked when a new page becomes selected.
		/// </summary>
		/// <param name="position">The position of current selected page.</param>
		void ViewPager.IOnPageChangeListener.OnPageSelected ( int position )
		{
			// Position is the zero-based index of the page just selected.
			this.PageSelectedAction?.Invoke( position );
		}
	}
}
