using System;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Animator
{
    /// <summary>
    /// Represents an <see cref="IAnimator"/> for current implementation's animation platform. 
    /// Capable to execute animations of <see cref="IConstraintAnimation.UIElement"/> given its nature as a container of other UI elements. 
    /// </summary>
    public interface IConstraintAnimator : IAnimator, IDisposable
    {
        /// <summary>
        /// Gets/sets the associated constraint animation. 
        /// </summary>
        IConstraintAnimation ConstraintAnimation { get; set; }
    }
}
