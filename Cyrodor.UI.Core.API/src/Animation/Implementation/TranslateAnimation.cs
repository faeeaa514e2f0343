using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    /// <inheritdoc cref="ITranslateAnimation"/>
    public class TranslateAnimation : BaseSinglePresetAnimation, ITranslateAnimation
    {
        /// <inheritdoc cref="ITranslateAnimation.ByXDelta"/>
        public int ByXDelta => MultiAnimation.ByXDelta;

        /// <inheritdoc cref="ITranslateAnimation.ByYDelta"/>
        public int ByYDelta => MultiAnimation.ByYDelta;

        /// <inheritdoc cref="ITranslateAnimation.FromXDelta"/>
        public int FromXDelta => MultiAnimation.FromXDelta;

        /// <inheritdoc cref="ITranslateAnimation.FromXDeltaRatio"/>
        public float FromXDeltaRatio => MultiAnimation.FromXDeltaRatio;

        /// <inheritdoc cref="ITranslateAnimation.FromXView"/>
        public IUIElement FromXView => MultiAnimation.FromXView;

        /// <inheritdoc cref="ITranslateAnimation.FromYDelta"/>
        public int FromYDelta => MultiAnimation.FromYDelta;

        /// <inheritdoc cref="ITranslateAnimation.FromYDeltaRatio"/>
        public float FromYDeltaRatio => MultiAnimation.FromYDeltaRatio;

        /// <inheritdoc cref="ITranslateAnimation.FromYView"/>
        public IUIElement FromYView => MultiAnimation.FromYView;

        /// <inheritdoc cref="ITranslateAnimation.ToXDelta"/>
        public int ToXDelta => MultiAnimation.ToXDelta;

        /// <inheritdoc cref="ITranslateAnimation.ToXDeltaRatio"/>
        public float ToXDeltaRatio => MultiAnimation.ToXDeltaRatio;

        /// <inheritdoc cref="ITranslateAnimation.ToXView"/>
        public IUIElement ToXView => MultiAnimation.ToXView;

        /// <inheritdoc cref="ITranslateAnimation.ToYDelta"/>
        public int ToYDelta => MultiAnimation.ToYDelta;

        /// <inheritdoc cref="ITranslateAnimation.ToYDeltaRatio"/>
        public float ToYDeltaRatio => MultiAnimation.ToYDeltaRatio;

        /// <inheritdoc cref="ITranslateAnimation.ToYView"/>
        public IUIElement ToYView => MultiAnimation.ToYView;

        /// <inheritdoc cref="ITranslateAnimation.TranslateStrategy"/>
        public TranslateStrategy TranslateStrategy => MultiAnimation.TranslateStrategy;



        /// <inheritdoc cref="ITranslateAnimation"/>
        public TranslateAnimation(IUIElement uiElement) : base(uiElement) { }

        /// <inheritdoc cref="ITranslateAnimation.TranslateBy(int, int)"/>
        public void TranslateBy(int byXDelta, int byYDelta) => MultiAnimation.TranslateBy(byXDelta, byYDelta);

        /// <inheritdoc cref="ITranslateAnimation.TranslateFromTo(int, int, int, int)"/>
        public void TranslateFromTo(int fromXDelta, int toXDelta, int fromYDelta, int toYDelta) =>
            MultiAnimation.TranslateFromTo(fromXDelta, toXDelta, fromYDelta, toYDelta);

        /// <inheritdoc cref="ITranslateAnimation.TranslateFromToRelativeView(IUIElement, float, IUIElement, float, IUIElement, float, IUIElement, float)"/>
        public void TranslateFromToRelativeView(IUIElement fromXView, float fromXDeltaRatio, IUIElement toXView, 
            float toXDeltaRatio, IUIElement fromYView, float fromYDeltaRatio, IUIElement toYView, float toYDeltaRatio) =>
            MultiAnimation.TranslateFromToRelativeView(fromXView, fromXDeltaRatio, toXView, toXDeltaRatio, 
                fromYView, fromYDeltaRatio, toYView, toYDeltaRatio);

        /// <inheritdoc cref="ITranslateAnimation.TranslateTo(int, int)"/>
        public void TranslateTo(int toXDelta, int toYDelta) => MultiAnimation.TranslateTo(toXDelta, toYDelta);
    }
}
