using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.Animation
{
    /// <summary>
    /// Represents a hierarchical, non-concrete container that forwards a group of animations into an <see cref="ISimultaneousAnimatorsManager"/> that will execute them. 
    /// </summary>
    public interface IAnimationSet : IAnimatable, IList<IAnimatable>
    {
        /// <summary>
        /// Gets actual duration of animation set. 
        /// </summary>
        int Duration { get; }
    }
}
