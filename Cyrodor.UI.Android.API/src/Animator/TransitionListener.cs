/*
 * Turns Android transition callbacks into two actions. The start action runs at once on the
 * calling thread. The end action is posted to the UI thread queue once per start, with true on
 * cancel and false on end.
 */
using System;
using Android.Runtime;
using Android.Transitions;
using Cyrodor.UI.Core.API.Service;

namespace Cyrodor.UI.Android.API.Animator {
	[Preserve(AllMembers =true)]
	public class TransitionListener : Java.Lang.Object, Transition.ITransitionListener {

		/// <summary>
		/// Set by whichever of cancel or end comes first and cleared on start, so a cancel followed
		/// by an end reports once.
		/// </summary>
		bool alreadyEnded = false;
		readonly Core.API.Threading.IUIThreadQueue uiThread = ServiceLocator.GetService<Core.API.Threading.IUIThreadQueue>();

		public Action<bool> OnAnimationEndAction { get; set; }
		public Action OnAnimationStartAction { get; set; }

		#region Dispose

		protected override void Dispose(bool disposing) {

			OnAnimationEndAction = null;
			OnAnimationStartAction = null;
			base.Dispose(disposing);
		}

		#endregion Dispose

		public void OnTransitionCancel( Transition transition ) {
			if ( !alreadyEnded ) {
				alreadyEnded = true;
				// Read before posting, so the queued call still has the action even if Dispose
				// clears the property first.
				var action = OnAnimationEndAction;
				uiThread.Post(() => action?.Invoke(true));
			}
		}

		public void OnTransitionEnd( Transition transition ) {
			if ( !alreadyEnded ) {
				alreadyEnded = true;
				var action = OnAnimationEndAction;
				uiThread.Post(() => action?.Invoke(false));
			}
		}

		public void OnTransitionPause( Transition transition ) {
		}

		public void OnTransitionResume( Transition transition ) {
		}

		public void OnTransitionStart( Transition transition ) {
			alreadyEnded = false;
			OnAnimationStartAction?.Invoke();
		}
	}
}
