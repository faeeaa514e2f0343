/*
 * Base for single-element animations that build a fresh animator on each start and run it through
 * the UI thread queue. Start withdraws a still-queued start, disposes any previous animator on the
 * UI thread, asks the subclass to create and configure a new animator, then posts its start.
 * animationIsQueued records whether that post is still pending, so Cancel and Dispose can withdraw
 * it and report a cancelled end.
 */
using System;
using Cyrodor.UI.Core.API.Animator;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    public abstract class BaseAnimation : IAnimation
    {
        /// <summary>
        /// Resolved through the service locator when the instance is constructed.
        /// </summary>
        private readonly IUIThreadQueue uiThread = ServiceLocator.GetService<IUIThreadQueue>();
        /// <summary>
        /// Holds the posted delegate so the same reference can be passed to the queue's Cancel.
        /// </summary>
        private Action animationStartAction = () => { };
        private bool animationIsQueued = false;

        protected IAnimator Animator { get; set; }
        public int Duration { get; set; }
        public AnimationEasing Interpolator { get; set; }
        public Action<bool> OnAnimationEndAction { get; set; }
        public Action OnAnimationStartAction { get; set; }
        public int StartDelay { get; set; }
        public IUIElement UIElement { get; private set; }

        protected BaseAnimation(IUIElement uiElement)
        {
            UIElement = uiElement;
        }

        public virtual void Cancel()
        {
            RemoveFromUIThreadQueue();
            Animator?.Cancel();
        }

        public virtual bool IsRunning()
        {
            return Animator != null ? Animator.IsRunning() : false;
        }

        public virtual void Start()
        {
            // A pending start from an earlier call is withdrawn, which reports an end with
            // wasCanceled true.
            RemoveFromUIThreadQueue();

            // In case the animation is restarted
            // dispose in UI thread the old animator to limit the number of updated done in this thread
            if (Animator != null)
            {
                uiThread.Post(Animator.Dispose);
            }

            // The subclass may return null, in which case nothing is posted and no start or end is
            // reported.
            Animator = CreateAnimator();
            SetupAnimator();

            if (Animator != null)
            {
                animationStartAction = () =>
                {
                    animationIsQueued = false;
                    Animator.Start();
                };
                uiThread.Post(animationStartAction);
                animationIsQueued = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public IAnimation GetShallowCopy()
        {
            // MemberwiseClone copies fields as they are, so the copy shares the element, the
            // callbacks and the current Animator reference until its own Start replaces its
            // Animator.
            return (IAnimation)MemberwiseClone();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveFromUIThreadQueue();

                Animator?.Dispose();
                Animator = null;

                OnAnimationStartAction = null;
                OnAnimationEndAction = null;
                UIElement = null;
                animationStartAction = null;
            }
        }

        internal abstract IAnimator CreateAnimator();
        protected abstract void SetupAnimator();

        private void RemoveFromUIThreadQueue()
        {
            // Only a start that is still queued is reported as a cancelled end; cancelling the
            // running animator is left to Animator.Cancel.
            if (animationIsQueued)
            {
                uiThread.Cancel(animationStartAction);
                animationIsQueued = false;
                OnAnimationEndAction?.Invoke(true);
            }
        }
    }
}
