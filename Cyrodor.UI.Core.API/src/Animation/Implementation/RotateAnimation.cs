using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    /// <inheritdoc cref="IRotateAnimation"/>
    public class RotateAnimation : BaseSinglePresetAnimation, IRotateAnimation
    {
        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public float ByRotationDelta => MultiAnimation.ByRotationDelta;

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public float FromRotationDelta => MultiAnimation.FromRotationDelta;

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public RotateStrategy RotateStrategy => MultiAnimation.RotateStrategy;

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public float ToRotationDelta => MultiAnimation.ToRotationDelta;



        /// <inheritdoc cref="IRotateAnimation"/>
        public RotateAnimation(IUIElement uiElement) : base(uiElement) { }

        /// <inheritdoc cref="IRotateAnimation.RotateBy(float)"/>
        public void RotateBy(float byRotationDelta) => MultiAnimation.RotateBy(byRotationDelta);

        /// <inheritdoc cref="IRotateAnimation.RotateFromTo(float, float)"/>
        public void RotateFromTo(float fromRotationDelta, float toRotationDelta) => 
            MultiAnimation.RotateFromTo(fromRotationDelta, toRotationDelta);

        /// <inheritdoc cref="IRotateAnimation.RotateTo(float)"/>
        public void RotateTo(float toRotationDelta) => MultiAnimation.RotateTo(toRotationDelta);
    }
}
