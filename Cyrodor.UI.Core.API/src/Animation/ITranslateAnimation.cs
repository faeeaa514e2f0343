using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Animation
{
    /// <summary>
    /// Represents an animation that translates a <see cref="IAnimation.UIElement"/> by a X/Y units density value. 
    /// </summary>
    public interface ITranslateAnimation : IPresetAnimation
    {
        /// <summary>
        /// Gets the animation delta X value to translate by. 
        /// Used in <see cref="TranslateStrategy.By"/>. 
        /// Represents a value of pixels. 
        /// </summary>
        int ByXDelta { get; }

        /// <summary>
        /// Gets the animation delta Y value to translate by. 
        /// Used in <see cref="TranslateStrategy.By"/>. 
        /// Represents a value of pixels. 
        /// </summary>
        int ByYDelta { get; }

        /// <summary>
        /// Gets the animation start delta X value to translate from. 
        /// Used in <see cref="TranslateStrategy.FromTo"/>. 
        /// Represents a value of pixels. 
        /// </summary>
        int FromXDelta { get; }

        /// <summary>
        /// Gets the animation start delta X ratio value to translate from. 
        /// Used in <see cref="TranslateStrategy.RelativeFromRelativeTo"/>. 
        /// Ratio is 0 - 1. Represents a ratio value. 
        /// </summary>
        float FromXDeltaRatio { get; }

        /// <summary>
        /// Gets the animation <see cref="IUIElement"/> that determines start X location. 
        /// Animating width determines the width of the starting translation location. That is, the translation begins at the this location and ends at <see cref="ToXView"/>. 
        /// Used in <see cref="TranslateStrategy.RelativeFromRelativeTo"/>. 
        /// </summary>
        IUIElement FromXView { get; }

        /// <summary>
        /// Gets the animation start delta Y value to translate from. 
        /// Used in <see cref="TranslateStrategy.FromTo"/>. 
        /// Represents a value of pixels. 
        /// </summary>
        int FromYDelta { get; }

        /// <summary>
        /// Gets the animation start delta Y ratio value to translate from. 
        /// Used in <see cref="TranslateStrategy.RelativeFromRelativeTo"/>. 
        /// Ratio is 0 - 1. Represents a ratio value. 
        /// </summary>
        float FromYDeltaRatio { get; }

        /// <summary>
        /// Gets the animation <see cref="IUIElement"/> that determines start Y location. 
        /// Animating Height determines the height of the starting translation location. That is, the translation begins at the this location and ends at <see cref="ToYView"/>. 
        /// Used in <see cref="TranslateStrategy.RelativeFromRelativeTo"/>. 
        /// </summary>
        IUIElement FromYView { get; }

        /// <summary>
        /// Gets the animation end delta X value to translate by. 
        /// Used in <see cref="TranslateStrategy.To"/> and <see cref="TranslateStrategy.FromTo"/>. 
        /// Represents a value of pixels. 
        /// </summary>
        int ToXDelta { get; }

        /// <summary>
        /// Gets the animation end delta X ratio value to translate to. 
        /// Used in <see cref="TranslateStrategy.RelativeFromRelativeTo"/>. 
        /// Ratio is 0 - 1. Represents a ratio value. 
        /// </summary>
        float ToXDeltaRatio { get; }

        /// <summary>
        /// Gets the animation <see cref="IUIElement"/> that determines end X location. 
        /// Animating width determines the width of the end translation location. That is, the translation ends at the this location and to at <see cref="FromXView"/>. 
        /// Used in <see cref="TranslateStrategy.RelativeFromRelativeTo"/>. 
        /// </summary>
        IUIElement ToXView { get; }

        /// <summary>
        /// Gets the animation end delta Y value to translate by. 
        /// Used in <see cref="TranslateStrategy.To"/> and <see cref="TranslateStrategy.FromTo"/>. 
        /// Represents a value of pixels. 
        /// </summary>
        int ToYDelta { get; }

        /// <summary>
        /// Gets the animation end delta Y ratio value to translate to. 
        /// Used in <see cref="TranslateStrategy.RelativeFromRelativeTo"/>. 
        /// Ratio is 0 - 1. Represents a ratio value. 
        /// </summary>
        float ToYDeltaRatio { get; }

        /// <summary>
        /// Gets the animation <see cref="IUIElement"/> that determines end Y location. 
        /// Animating height determines the height of the end translation location. That is, the translation ends at the this location and to at <see cref="FromYView"/>. 
        /// Used in <see cref="TranslateStrategy.RelativeFromRelativeTo"/>. 
        /// </summary>
        IUIElement ToYView { get; }

        /// <summary>
        /// Gets animation translation strategy. 
        /// </summary>
        TranslateStrategy TranslateStrategy { get; }

        /// <summary>
        /// Sets this animation to translate by the specified amount of pixels. 
        /// </summary>
        /// <param name="byXDelta">Pixels value to translate on X axis</param>
        /// <param name="byYDelta">Pixels value to translate on Y axis</param>
        void TranslateBy(int byXDelta, int byYDelta);

        /// <summary>
        /// Sets this animation to translate to a certain location on the 2D-screen plane and/or start from a location absolute. 
        /// </summary>
        /// <param name="fromXDelta">Pixels value to translate from on X axis</param>
        /// <param name="toXDelta">Pixels value to translate to on X axis</param>
        /// <param name="fromYDelta">Pixels value to translate from on Y axis</param>
        /// <param name="toYDelta">Pixels value to translate to on Y axis</param>
        void TranslateFromTo(int fromXDelta, int toXDelta, int fromYDelta, int toYDelta);

        /// <summary>
        /// Sets this animation to translate from the specified ratio of a view to the destination ratio of a different view. 
        /// This doesn't change any of the <see cref="ToXDelta"/> or <see cref="ToYDelta"/>, as the use of this strategy is done in runtime. 
        /// </summary>
        /// <param name="fromXView">View that determines the animation's from X location and width</param>
        /// <param name="fromXDeltaRatio">Ratio (0 - 1) of the from X</param>
        /// <param name="toXView">View that determines the animation's to X location and width</param>
        /// <param name="toXDeltaRatio">Ratio (0 - 1) of the to X</param>
        /// <param name="fromYView">View that determines the animation's from Y location and height</param>
        /// <param name="fromYDeltaRatio">Ratio (0 - 1) of the from Y</param>
        /// <param name="toYView">View that determines the animation's to X location and width</param>
        /// <param name="toYDeltaRatio">Ratio (0 - 1) of the to Y</param>
        void TranslateFromToRelativeView(IUIElement fromXView, float fromXDeltaRatio, IUIElement toXView, float toXDeltaRatio,
            IUIElement fromYView, float fromYDeltaRatio, IUIElement toYView, float toYDeltaRatio);

        /// <summary>
        /// Sets this animation to translate to a certain location on the 2D-screen plane. 
        /// </summary>
        /// <param name="toXDelta">Pixels value to translate to on X axis</param>
        /// <param name="toYDelta">Pixels value to translate to on Y axis</param>
        void TranslateTo(int toXDelta, int toYDelta);
    }
}
