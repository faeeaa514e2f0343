/*
 * Animates an element toward a target constraint set. The target is stored on the animation, and
 * an animator resolved from the service locator is linked back to this animation.
 */
using Cyrodor.UI.Core.API.Animator;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    public class ConstraintAnimation : BaseAnimation, IConstraintAnimation
    {
        public ConstraintAnimation(IUIElement uiElement) : base(uiElement) { }

        public IConstraintSet ToConstraintSet { get; set; }
        /// <summary>
        /// Has the same effect as assigning ToConstraintSet directly. There is no check, so null is
        /// stored as given.
        /// </summary>
        public void AnimateConstraintSetTo(IConstraintSet toConstraintSet)
        {
            ToConstraintSet = toConstraintSet;
        }

        internal IConstraintAnimator ConstraintAnimator { get; set; }
        internal override IAnimator CreateAnimator()
        {
            ConstraintAnimator = ServiceLocator.GetService<IConstraintAnimator>();
            return ConstraintAnimator;
        }

        protected override void SetupAnimator()
        {
            // Does nothing until CreateAnimator has stored an animator, so the link depends on
            // that call coming first.
            if (ConstraintAnimator != null)
            {
                ConstraintAnimator.ConstraintAnimation = this;
            }
        }
    }
}
