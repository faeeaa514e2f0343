using System;
using Cyrodor.UI.Core.API.Animation;

namespace Cyrodor.UI.Core.API.Animator
{
    /// <summary>
    /// Represents a class that will execute a <see cref="IAnimation.UIElement"/>'s animation using native implementation. 
    /// </summary>
    public interface IAnimator : IDisposable
    {
        /// <summary>
        /// Gets the animation that is being animated using this animator. Available only when animation is running. 
        /// </summary>
        IAnimation Animation { get; }

        /// <summary>
        /// Used to cancel current animation execution. 
        /// </summary>
        void Cancel();

        /// <summary>
        /// Is animation currently running. 
        /// </summary>
        /// <returns>true if animation is currently running, otherwise false</returns>
        bool IsRunning();

        /// <summary>
        /// Used to start this animation async. 
        /// </summary>
        void Start();
    }
}
