namespace Cyrodor.UI.Core.API.Animation
{
    /// <summary>
    /// Represents an animation that rotates a <see cref="IAnimation.UIElement"/> per 2D plane around its anchor point. 
    /// </summary>
    public interface IRotateAnimation : IPresetAnimation
    {
        /// <summary>
        /// Gets the animation rotation delta to rotate by. 
        /// Used in <see cref="RotateStrategy.By"/>. 
        /// </summary>
        float ByRotationDelta { get; }

        /// <summary>
        /// Gets the animation start rotation delta to rotate from. 
        /// Used in <see cref="RotateStrategy.FromTo"/>. 
        /// </summary>
        float FromRotationDelta { get; }

        /// <summary>
        /// Gets animation rotation strategy. 
        /// </summary>
        RotateStrategy RotateStrategy { get; }

        /// <summary>
        /// Gets the animation end rotation degree to rotate to 
        /// Used with <see cref="RotateStrategy.To"/> and <see cref="RotateStrategy.FromTo"/>. 
        /// </summary>
        float ToRotationDelta { get; }

        /// <summary>
        /// Sets this animation to rotate by as specified value. 
        /// </summary>
        /// <param name="byRotationDelta">Rotation degree to rotate by</param>
        void RotateBy(float byRotationDelta);

        /// <summary>
        /// Sets this animation to rotate to a certain absolute rotation starting from an absolute rotation. 
        /// </summary>
        /// <param name="fromRotationDelta">Rotation value to which to rotate from</param>
        /// <param name="toRotationDelta">Rotation value to which to rotate to</param>
        void RotateFromTo(float fromRotationDelta, float toRotationDelta);

        /// <summary>
        /// Sets this animation to rotate to a certain absolute rotation. 
        /// </summary>
        /// <param name="toRotationDelta">Rotation value to which to rotate to</param>
        void RotateTo(float toRotationDelta);
    }
}
