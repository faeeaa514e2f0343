using System;
using Cyrodor.UI.Core.API.Animation;

namespace Cyrodor.UI.Core.API.Animator
{
    /// <summary>
    /// Represents an <see cref="IAnimator"/> that can execute more than one simultaneous <see cref="IAnimation"/> over <see cref="IAnimation.UIElement"/>. 
    /// Capable to run native rotate/scale/translate/alpha effects concurrently and independently for a single element. 
    /// Useful alternative for <see cref="IAnimationSet"/> mechanism, which is pipelined and not concurrent. 
    /// </summary>
    public interface IMultiAnimator : IAnimator, IDisposable
    {
        /// <summary>
        /// Gets/sets the accompanying (associated) multi animation. 
        /// </summary>
        IMultiAnimation MultiAnimation { get; set; }
    }
}
