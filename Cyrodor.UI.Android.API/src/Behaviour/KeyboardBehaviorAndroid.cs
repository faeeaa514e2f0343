/*
 * Follows the Android soft keyboard for a container view and its responder views, and raises
 * OnKeyboardVisibilityChanged when the keyboard is shown or dismissed through this class, when a
 * field gains focus, or when a layout change implies it. Initialize must run first. It fills the
 * view and field references the other methods use, attaches a focus listener to the fields and
 * attaches a layout listener to the container. Dispose detaches both listeners.
 */
using System.Linq;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Cyrodor.UI.Android.API.Listener;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using Math = System.Math;
using System;

namespace Cyrodor.UI.Android.API.Behaviour {
	[Preserve(AllMembers =true)]
	public class KeyboardBehaviorAndroid : KeyboardBaseBehavior {

		View view;
		View[] fields;
		FocusChangeListener focusListener = null;

		bool layoutListenerAttached = false;
		System.WeakReference<View> nativeView;

		/// <summary>
		/// Last container-to-root height ratio; -1 means no layout change has been measured yet.
		/// </summary>
		double previousRatio = -1;

		public override IUIElement HeightAjustingElement { protected get; set; }

		public override void DismissKeyboard() {
			// Before Initialize the view is null, so the call does nothing.
			if ( view != null ) {
				var inputManager = ( InputMethodManager ) view.Context.GetSystemService(global::Android.Content.Context.InputMethodService);
				inputManager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.NotAlways);
				OnKeyboardVisibilityChanged?.Invoke(false);
				ClearFocus();
			}
		}

		public override void Initialize(IUIElement container, params IUIElement[] responders) {

			view = ( View ) container.NativeElement;

			// Each responder's NativeElement is cast to View; a responder whose native element is
			// not a View makes the cast throw.
			View[] array = new View[responders.Length];
			for ( int i = 0; i < array.Length; i++ ) {
				array[i] = ( View ) responders[i].NativeElement;
			}

			fields = array;

			AttachFocusListener();
			// Lets the container itself be clicked and take focus in touch mode.
			view.Clickable = true;
			view.FocusableInTouchMode = true;
			AttachLayoutListener(view);
		}

		/// <summary>
		/// responderIndex indexes the responders given to Initialize; an out-of-range index throws.
		/// </summary>
		public override void ShowKeyboard(int responderIndex) {
			fields[responderIndex].RequestFocus();
			ShowKeyboard();
		}

		public void ShowKeyboard() {
			var inputManager = ( InputMethodManager ) view.Context.GetSystemService(global::Android.Content.Context.InputMethodService);
			inputManager.ShowSoftInput(view,ShowFlags.Implicit);
			inputManager.ToggleSoftInput(ShowFlags.Implicit, HideSoftInputFlags.ImplicitOnly);
			OnKeyboardVisibilityChanged?.Invoke(true);
		}

		/// <summary>
		/// Dismisses the keyboard once focus has left every field; subclasses can override to
		/// change this.
		/// </summary>
		protected virtual void UpdateLayout(bool filterTextHasFocus) {
			if ( !filterTextHasFocus ) {
				DismissKeyboard();
			}
		}

		#region Dispose

		protected override void Dispose(bool disposing) {
			if ( disposing ) {
				focusListener?.Dispose();
				focusListener = null;
				// Any exception while detaching is swallowed so base disposal still runs.
				try {
					DetachLayoutListener();
				} catch { }
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

		protected override void OnAdjustModeChange(KeyboardAdjustMode adjustMode) {

			// Every mode other than AdjustResize maps to AdjustNothing on the activity window.
			SoftInput inputMode = SoftInput.AdjustNothing;
			switch (adjustMode)
			{
				case KeyboardAdjustMode.AdjustResize:
					inputMode = SoftInput.AdjustResize;
					break;
				default:
					break;
			}

			ServiceLocator.GetService<IActivityService>().Activity.Window.SetSoftInputMode(inputMode);
		}

		#region ContainerBehaviour

		void AttachFocusListener() {
			if (focusListener == null) {
				focusListener = new FocusChangeListener();
				focusListener.Attach(OnFocusChange, fields);
			}
		}

		void AttachLayoutListener(View myView) {
			if (layoutListenerAttached || myView == null) return;
			// Held weakly so this behaviour does not keep the container alive; the layout handler
			// and detach both skip work once it is collected.
			nativeView = new System.WeakReference<View>(myView);
			myView.LayoutChange += OnViewLayoutChange;
			layoutListenerAttached = true;
		}

		void ClearFocus() {
			foreach ( var item in fields ) {
				item.ClearFocus();
			}
		}

		void DetachLayoutListener() {
			View myView = null;
			if (nativeView != null && nativeView.TryGetTarget(out myView) == true ) {
				myView.LayoutChange -= OnViewLayoutChange;
			}
			nativeView = null;
			layoutListenerAttached = false;
		}

		bool FieldsHasFocus() {
			return fields.Any(field => field.HasFocus);
		}
		#endregion ContainerBehaviour

		#region Listener event handlers
		/// <summary>
		/// Checks all fields rather than the one that changed, so moving focus between two fields
		/// keeps the keyboard up.
		/// </summary>
		void OnFocusChange(View v, bool hasFocus) {
			bool focus = FieldsHasFocus();
			UpdateLayout(focus);
			if ( focus ) {
				OnKeyboardVisibilityChanged?.Invoke(true);
			}
		}

		void OnViewLayoutChange(object sender, View.LayoutChangeEventArgs e) {
			View myView = null;
			if (nativeView != null && nativeView.TryGetTarget(out myView)) {
				// Example: an 1800 px view in a 2000 px root gives 0.9; if it shrinks to 1000 px
				// the ratio 0.5 falls by 0.4, over 0.15, so true is raised; growing back raises
				// false and clears field focus.
				double ratio = ( double ) myView.Height / myView.RootView.Height;
				// The first measured layout only records the ratio, so it never raises an event.
				if (previousRatio < 0) 
					previousRatio = ratio;

				if (Math.Abs(previousRatio - ratio) > 0.15) 
				{
					if ( previousRatio < ratio ) {
						OnKeyboardVisibilityChanged?.Invoke(false);
						ClearFocus();
					} else {
						OnKeyboardVisibilityChanged?.Invoke(true);
					}
				}

				previousRatio = ratio;
			}
		}

		#endregion Listener event handlers
	}
}
