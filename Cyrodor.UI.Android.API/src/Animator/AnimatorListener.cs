/*
 * Relays Android animator callbacks to managed actions. A start runs OnAnimationStartAction at
 * once on the calling thread. A cancel or end posts OnAnimationEndAction to the UI thread queue,
 * passing true for a cancel and false for a normal end. The alreadyEnded flag is cleared on each
 * start, so only the first of cancel or end fires for each run.
 */
using System;
using Android.Animation;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;

namespace Cyrodor.UI.Android.API.Animator
{
    /// <summary>
    /// A helper class to get Android animator events passed to managed code
    /// </summary>
    public class AnimatorListener : Java.Lang.Object, global::Android.Animation.Animator.IAnimatorListener
    {
        /// <summary>
        /// Whichever of cancel or end comes first sets this flag, so the end action runs once per
        /// run even though a cancelled Android animator also reports its end.
        /// </summary>
        private bool alreadyEnded;
        private readonly IUIThreadQueue uiThread = ServiceLocator.GetService<IUIThreadQueue>();

        /// <summary>
        /// Gets or sets OnAnimationEndAction. Called when the animation ends.
        /// </summary>
        public Action<bool> OnAnimationEndAction { get; set; }

        /// <summary>
        /// Gets or sets OnAnimationStartAction. Called when the animation starts.
        /// </summary>
        public Action OnAnimationStartAction { get; set; }

        protected override void Dispose(bool disposing)
        {
            OnAnimationEndAction = null;
            OnAnimationStartAction = null;

            base.Dispose(disposing);
        }

        void global::Android.Animation.Animator.IAnimatorListener.OnAnimationCancel(global::Android.Animation.Animator animation)
        {
            if (!alreadyEnded)
            {
                alreadyEnded = true;
                // The action is copied before posting, so a later change to the property, or
                // Dispose clearing it, does not alter the queued call.
                var onAnimationEndAction = OnAnimationEndAction;
                uiThread.Post(() => onAnimationEndAction?.Invoke(true));
            }
        }

        void global::Android.Animation.Animator.IAnimatorListener.OnAnimationEnd(global::Android.Animation.Animator animation)
        {
            if (!alreadyEnded)
            {
                alreadyEnded = true;
                var onAnimationEndAction = OnAnimationEndAction;
                uiThread.Post(() => onAnimationEndAction?.Invoke(false));
            }
        }

        void global::Android.Animation.Animator.IAnimatorListener.OnAnimationRepeat(global::Android.Animation.Animator animation)
        {
        }

        void global::Android.Animation.Animator.IAnimatorListener.OnAnimationStart(global::Android.Animation.Animator animation)
        {
            // Resetting the flag here lets a reused listener report the end of each new run.
            alreadyEnded = false;
            OnAnimationStartAction?.Invoke();
        }
    }
}
