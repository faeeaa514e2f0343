using System;
using Cyrodor.UI.Core.API.Animation;

namespace Cyrodor.UI.Core.API.Animator
{
    /// <summary>
    /// Represents an <see cref="IAnimator"/> that can execute animation on generic arbitrary properties of an animated object (e.g double/float/string animations). 
    /// Animations can be executed using application's main thread (<see cref="IAnimation.UIElement"/>). Synchronization mechanisms are included. 
    /// </summary>
    public interface IPropertyAnimator<TPropertyType> : IAnimator, IDisposable
    {
        /// <summary>
        /// Gets the associated property animation instance. 
        /// </summary>
        IPropertyAnimation<TPropertyType> PropertyAnimation { get; set; }
    }
}
