using Cyrodor.UI.Core.API.Controller;
using System;

namespace Cyrodor.UI.Core.API.Animation
{
    /// <summary>
    /// Represents an object that will perform an animation for an object of type <see cref="IAnimation.UIElement"/>. 
    /// </summary>
    public interface IAnimatable : IDisposable
    {
        /// <summary>
        /// Gets/sets animation duration , can set to negative for infinite animation. 
        /// </summary>
        int Duration { get; set; }

        /// <summary>
        /// Gets/sets description of what to do when animation is done. 
        /// </summary>
        Action<bool> OnAnimationEndAction { get; set; }

        /// <summary>
        /// Gets/sets description of what to do before the animation is started. 
        /// </summary>
        Action OnAnimationStartAction { get; set; }

        /// <summary>
        /// Gets/sets animation start delay value (value of 0 means instant animation, which it is by default). 
        /// </summary>
        int StartDelay { get; set; }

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
