using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Animation
{
    /// <summary>
    /// Represents animation that changes a <see cref="IUIElementContainer"/>'s <see cref="IConstraintSet"/> of animating element (<see cref="IAnimation.UIElement"/>). 
    /// </summary>
    public interface IConstraintAnimation : IAnimation
    {
        /// <summary>
        /// Gets this animation to constraint set (used when going out of current set). 
        /// </summary>
        IConstraintSet ToConstraintSet { get; set; }

        /// <summary>
        /// Sets the next constraint set that this animation is going to. 
        /// </summary>
        void AnimateConstraintSetTo(IConstraintSet toConstraintSet);
    }
}
