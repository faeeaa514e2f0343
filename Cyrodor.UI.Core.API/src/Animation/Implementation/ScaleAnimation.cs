using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    /// <inheritdoc cref="IScaleAnimation"/>
    public class ScaleAnimation : BaseSinglePresetAnimation, IScaleAnimation
    {
        /// <inheritdoc cref="IScaleAnimation.ByScaleX"/>
        public float ByScaleX => MultiAnimation.ByScaleX;

        /// <inheritdoc cref="IScaleAnimation.ByScaleY"/>
        public float ByScaleY => MultiAnimation.ByScaleY;

        /// <inheritdoc cref="IScaleAnimation.FromScaleX"/>
        public float FromScaleX => MultiAnimation.FromScaleX;

        /// <inheritdoc cref="IScaleAnimation.FromScaleY"/>
        public float FromScaleY => MultiAnimation.FromScaleY;

        /// <inheritdoc cref="IScaleAnimation.ScaleStrategy"/>
        public ScaleStrategy ScaleStrategy => MultiAnimation.ScaleStrategy;

        /// <inheritdoc cref="IScaleAnimation.ToScaleX"/>
        public float ToScaleX => MultiAnimation.ToScaleX;

        /// <inheritdoc cref="IScaleAnimation.ToScaleY"/>
        public float ToScaleY => MultiAnimation.ToScaleY;


        /// <inheritdoc cref="IScaleAnimation"/>
        public ScaleAnimation(IUIElement uiElement) : base(uiElement) { }

        /// <inheritdoc cref="IScaleAnimation.ScaleBy(float, float)"/>
        public void ScaleBy(float byScaleX, float byScaleY) => MultiAnimation.ScaleBy(byScaleX, byScaleY);

        /// <inheritdoc cref="IScaleAnimation.ScaleFromTo(float, float, float, float)"/>
        public void ScaleFromTo(float fromScaleX, float toScaleX, float fromScaleY, float toScaleY) =>
            MultiAnimation.ScaleFromTo(fromScaleX, toScaleX, fromScaleY, toScaleY);

        /// <inheritdoc cref="IScaleAnimation.ScaleTo(float, float)"/>
        public void ScaleTo(float toScaleX, float toScaleY) => MultiAnimation.ScaleTo(toScaleX, toScaleY);
    }
}
