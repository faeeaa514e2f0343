/*
 * Drives a cross-platform property animation with an Android ValueAnimator that a subclass
 * creates. Start cancels any earlier animator and asks the subclass for a new one. It copies
 * delay, duration and easing from PropertyAnimation, attaches a frame listener that calls the
 * subclass's ValueUpdater, attaches start and end callbacks, and then starts the animator. Cancel
 * tears down the animator and its listeners so the next Start begins fresh, and Dispose cancels
 * and drops both references.
 */
using Android.Animation;
using System;
using Cyrodor.UI.Core.API.Animator;
using Cyrodor.UI.Core.API.Animation;

namespace Cyrodor.UI.Android.API.Animator
{
    public abstract class BasePropertyAnimator<TPropertyType> : IPropertyAnimator<TPropertyType>
    {
        /// <summary>
        /// Holds the animator from the latest Start. It is null before the first Start and after
        /// Cancel.
        /// </summary>
        private ValueAnimator valueAnimator;

        protected abstract Action<ValueAnimator> ValueUpdater { get; set; }

        protected abstract ValueAnimator CreateValueAnimator();

        public IAnimation Animation => PropertyAnimation;
        public IPropertyAnimation<TPropertyType> PropertyAnimation { get; set; }

        public void Cancel()
        {
            if (valueAnimator != null)
            {
                valueAnimator.Cancel();
                // Each attached listener is disposed before the list is cleared and the animator
                // disposed, so the wrappers made in Start are released with it.
                foreach (var animatorListener in valueAnimator.Listeners)
                {
                    animatorListener.Dispose();
                }
                valueAnimator.RemoveAllListeners();
                valueAnimator.Dispose();
                valueAnimator = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public bool IsRunning()
        {
            // With no current animator this reports false.
            return valueAnimator?.IsStarted ?? false;
        }

        public void Start()
        {
            // Calling Start again restarts: the previous animator and its listeners are torn down
            // first.
            Cancel();

            var view = (global::Android.Views.View)PropertyAnimation?.UIElement?.NativeElement;
            valueAnimator = CreateValueAnimator();

            // If there is no native view, or the subclass returns no animator, nothing is
            // configured or started.
            if (view != null && valueAnimator != null)
            {
                valueAnimator.StartDelay = PropertyAnimation.StartDelay;
                valueAnimator.SetDuration(PropertyAnimation.Duration);
                valueAnimator.SetInterpolator(new AnimationDataConversion().EasingToTimeInterpolator(PropertyAnimation.Interpolator));
                // Every animation frame is passed to the subclass's ValueUpdater, which reads the
                // current animated value from the animator.
                valueAnimator.AddUpdateListener(new AndroidAnimatorUpdateListener { ValueUpdater = ValueUpdater });
                valueAnimator.AddListener(new AnimatorListener
                {
                    OnAnimationStartAction = PropertyAnimation.OnAnimationStartAction,
                    OnAnimationEndAction = PropertyAnimation.OnAnimationEndAction
                });

                valueAnimator.Start();
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancel runs before the references are cleared so that any live animator is
                // stopped.
                Cancel();
                PropertyAnimation = null;
                ValueUpdater = null;
            }
        }

        private class AndroidAnimatorUpdateListener : Java.Lang.Object, ValueAnimator.IAnimatorUpdateListener
        {
            public Action<ValueAnimator> ValueUpdater { private get; set; }

            protected override void Dispose(bool disposing)
            {
                ValueUpdater = null;
                base.Dispose(disposing);
            }

            void ValueAnimator.IAnimatorUpdateListener.OnAnimationUpdate(ValueAnimator valueAnimator)
            {
                ValueUpdater(valueAnimator);
            }
        }
    }
}
