namespace Cyrodor.UI.Core.API.Animation
{
    /// <summary>
    /// Represents an animation that scales a <see cref="IAnimation.UIElement"/> by a X/Y units density value. 
    /// </summary>
    public interface IScaleAnimation : IPresetAnimation
    {
        /// <summary>
        /// Gets animation scale X value to scale by. 
        /// Used in <see cref="ScaleStrategy.By"/>. 
        /// </summary>
        float ByScaleX { get; }

        /// <summary>
        /// Gets animation scale Y value to scale by. 
        /// Used in <see cref="ScaleStrategy.By"/>. 
        /// </summary>
        float ByScaleY { get; }

        /// <summary>
        /// Gets animation start scale X value to scale from. 
        /// Used in <see cref="ScaleStrategy.FromTo"/>. 
        /// </summary>
        float FromScaleX { get; }

        /// <summary>
        /// Gets animation start scale Y value to scale from. 
        /// Used in <see cref="ScaleStrategy.FromTo"/>. 
        /// </summary>
        float FromScaleY { get; }

        /// <summary>
        /// Gets animation scale strategy. 
        /// </summary>
        ScaleStrategy ScaleStrategy { get; }

        /// <summary>
        /// Gets animation end scale X value to scale to. 
        /// Used with <see cref="ScaleStrategy.To"/> and <see cref="ScaleStrategy.FromTo"/>. 
        /// </summary>
        float ToScaleX { get; }

        /// <summary>
        /// Gets animation end scale Y value to scale to. 
        /// Used with <see cref="ScaleStrategy.To"/> and <see cref="ScaleStrategy.FromTo"/>. 
        /// </summary>
        float ToScaleY { get; }

        /// <summary>
        /// Sets this animation to scale by thespecified value. 
        /// </summary>
        /// <param name="byScaleX">X Scale value to scale by</param>
        /// <param name="byScaleY">Y scale value to scale by</param>
        void ScaleBy(float byScaleX, float byScaleY);

        /// <summary>
        /// Sets this animation to scale to a certain size and/or from a certain size. 
        /// </summary>
        /// <param name="fromScaleX">Scale X value to scale from</param>
        /// <param name="toScaleX">Scale X value to scale to</param>
        /// <param name="fromScaleY">Scale Y value to scale from</param>
        /// <param name="toScaleY">Scale Y value to scale to</param>
        void ScaleFromTo(float fromScaleX, float toScaleX, float fromScaleY, float toScaleY);

        /// <summary>
        /// Sets this animation to scale to a certain size 
        /// </summary>
        /// <param name="toScaleX">Scale X value to scale to</param>
        /// <param name="toScaleY">Scale Y value to scale to</param>
        void ScaleTo(float toScaleX, float toScaleY);
    }
}
