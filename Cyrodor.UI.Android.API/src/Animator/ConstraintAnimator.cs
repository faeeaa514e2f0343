/*
 * Animates a switch of constraint set on a container with Android's transition framework. Start
 * registers a ChangeBounds transition on the native ConstraintLayout and then applies the target
 * constraint set, so the next layout pass animates views from their old bounds to their new ones.
 * The running flag changes only in the transition's start and end callbacks. Cancel does nothing,
 * so a started transition runs to its end.
 */
using Android.Transitions;
using Cyrodor.UI.Core.API.Animator;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.UIElement.Container;
using System;
using AndroidViewGroup = AndroidX.ConstraintLayout.Widget.ConstraintLayout;

namespace Cyrodor.UI.Android.API.Animator
{
    public class ConstraintAnimator : IConstraintAnimator
    {
        /// <summary>
        /// Set to true when the transition starts and to false when it ends, by the listener
        /// attached in Start.
        /// </summary>
        private bool isRunning;

        public IAnimation Animation => ConstraintAnimation;
        public IConstraintAnimation ConstraintAnimation { get; set; }

        public void Cancel()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public bool IsRunning()
        {
            return isRunning;
        }

        public void Start()
        {
            Cancel();

            // The native element must be an AndroidX ConstraintLayout for this cast to succeed.
            var animatedView = (AndroidViewGroup)ConstraintAnimation.UIElement.NativeElement;
            var changeBounds = new ChangeBounds();

            if (animatedView != null && ConstraintAnimation != null)
            {
                changeBounds.SetStartDelay(ConstraintAnimation.StartDelay);
                changeBounds.SetDuration(ConstraintAnimation.Duration);
                changeBounds.SetInterpolator(new AnimationDataConversion().EasingToTimeInterpolator(ConstraintAnimation.Interpolator));
                changeBounds.AddListener(new TransitionListener
                {
                    OnAnimationStartAction = () =>
                    {
                        isRunning = true;
                        ConstraintAnimation?.OnAnimationStartAction?.Invoke();
                    },
                    OnAnimationEndAction = (finished) =>
                    {
                        isRunning = false;
                        // The listener's flag is negated before it is passed on: finished true
                        // reaches OnAnimationEndAction as false.
                        ConstraintAnimation?.OnAnimationEndAction?.Invoke(!finished);
                    }
                });
                // The transition must begin before ApplyTo. It captures the current bounds, and
                // the constraint changes applied next are animated on the following layout pass.
                TransitionManager.BeginDelayedTransition(animatedView, changeBounds);
                ConstraintAnimation.ToConstraintSet.ApplyTo((ConstraintContainer)ConstraintAnimation.UIElement);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Cancel();
                ConstraintAnimation = null;
            }
        }
    }
}
