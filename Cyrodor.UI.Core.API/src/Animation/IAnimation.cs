using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Animation
{
    /// <summary>
    /// Represents concrete animation type. 
    /// </summary>
    public interface IAnimation : IAnimatable
    {
        /// <summary>
        /// Gets animation UI element. Can be empty in some cases e.g Animation sets. 
        /// </summary>
        IUIElement UIElement { get; }

        /// <summary>
        /// Gets current animation interpolator applied. 
        /// </summary>
        AnimationEasing Interpolator { get; set; }

        /// <summary>
        /// Returns new animation that is an exact copy of current animation excluding the InnerAnimations. 
        /// </summary>
        /// <returns>Shallow copy of current animation</returns>
        IAnimation GetShallowCopy();
    }

    /// <summary>
    /// Linear is the default value (0). Reordering these members changes the stored numeric values.
    /// </summary>
    public enum AnimationEasing
    {
        Linear,
        EaseInOut,
        EaseIn,
        EaseOut
    }
}
