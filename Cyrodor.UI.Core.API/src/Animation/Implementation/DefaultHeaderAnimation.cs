using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    /// <summary>
    /// Defines a delegate implementation containing all transition animations between header elements. 
    /// Used by <see cref="IHeaderElement"/>s as startup animation definitions. 
    /// </summary>
    public class DefaultHeaderAnimation : IHeaderAnimationDelegate
    {
        /// <summary>
        /// Set by Dispose. Every fade setter built here checks it, so animations still running stop
        /// writing opacity once the delegate is disposed.
        /// </summary>
        bool disposed = false;

        /// <summary>
        /// Called when the left element is ready to animation in.  
        /// </summary>
        /// <param name="leftElement">Element that requires animating in</param>
        /// <returns>Left element animation</returns>
        public IAnimation AnimateLeftElementIn(IUIElement leftElement)
        {
            // Opacity is reset to zero before the fade is built, so the fade always starts from
            // fully hidden, whatever the element showed before.
            leftElement.Opacity = 0;
            return CreateFadeInAnim(leftElement);
        }

        /// <summary>
        /// Called when the left element is ready to animation out.  
        /// </summary>
        /// <param name="leftElement">Element that requires animating out</param>
        /// <returns>Left element animation</returns>
        public IAnimation AnimateLeftElementOut(IUIElement leftElement)
        {
            return CreateFadeOutAnim(leftElement);
        }

        /// <summary>
        /// Called when the right element is ready to animation in.  
        /// </summary>
        /// <param name="rightElement">Element that requires animating in</param>
        /// <returns>Right element animation</returns>
        public IAnimation AnimateRightElementIn(IUIElement rightElement)
        {
            // Opacity is reset to zero for the same reason as the left element.
            rightElement.Opacity = 0;
            return CreateFadeInAnim(rightElement);
        }

        /// <summary>
        /// Called when the right element is ready to animate out.  
        /// </summary>
        /// <param name="rightElement">Element that requires animating out</param>
        /// <returns>Right element animation</returns>
        public IAnimation AnimateRightElementOut(IUIElement rightElement)
        {
            return CreateFadeOutAnim(rightElement);
        }

        /// <summary>
        /// Called when the title element is ready to animation in.  
        /// </summary>
        /// <param name="titleElement">Element that requires animating in</param>
        /// <returns>Title element animation</returns>
        public IAnimation AnimateTitleElementIn(IUIElement titleElement)
        {
            // Starts hidden, like the side elements.
            titleElement.Opacity = 0;
            var animation = CreateFadeInAnim(titleElement);
            // The title waits one full transition duration, so it fades in only after the side
            // elements have finished fading.
            animation.StartDelay = AnimationSettings.TransitionDurationMS;
            return animation;
        }

        /// <summary>
        /// Called when the title element is ready to animation out.  
        /// </summary>
        /// <param name="titleElement">Element that requires animating out</param>
        /// <returns>Title element animation</returns>
        public IAnimation AnimateTitleElementOut(IUIElement titleElement)
        {
            return CreateFadeOutAnim(titleElement);
        }

        /// <summary>
        /// Used to animate whole element out of its view, hiding it. 
        /// </summary>
        /// <param name="headerElement">Element to animate</param>
        /// <param name="animationDirection">Determines if invoked by left or right element</param>
        public IAnimation AnimateVisibilityGone(IUIElement headerElement, AnimationDirection animationDirection)
        {
            // Slides the element out by one full parent width, along the X axis only.
            var visibilityAnimation = new TranslateAnimation(headerElement)
            {
                Duration = AnimationSettings.TransitionDurationMS,
                Interpolator = AnimationSettings.TransitionInterpolator
            };
            // X moves from 0 to +1 parent width for LeftToRight, and to -1 otherwise. With a 360
            // px parent, LeftToRight ends 360 px to the right. Y stays at 0 of the element itself.
            visibilityAnimation.TranslateFromToRelativeView(
                headerElement.Parent,
                0,
                headerElement.Parent,
                animationDirection == AnimationDirection.LeftToRight ? 1 : -1,
                headerElement,
                0,
                headerElement,
                0);

            return visibilityAnimation;
        }

        /// <summary>
        /// Used to animate whole element into its view, exposing it. 
        /// </summary>
        /// <param name="headerElement">Element to animate</param>
        /// <param name="animationDirection">Determines if invoked by left or right element</param>
        public IAnimation AnimateVisibilityVisible(IUIElement headerElement, AnimationDirection animationDirection)
        {
            // Reverse of AnimateVisibilityGone: the element enters from one parent width
            // off-screen.
            var visibilityAnimation = new TranslateAnimation(headerElement)
            {
                Duration = AnimationSettings.TransitionDurationMS,
                Interpolator = AnimationSettings.TransitionInterpolator
            };
            // X moves from -1 parent width for LeftToRight, or +1 otherwise, back to 0, so the
            // element enters from the side it would leave by.
            visibilityAnimation.TranslateFromToRelativeView(
                headerElement.Parent,
                animationDirection == AnimationDirection.LeftToRight ? -1 : 1,
                headerElement.Parent,
                0,
                headerElement,
                0,
                headerElement,
                0);
            return visibilityAnimation;
        }

        /// <summary>
        /// Disposes this element. 
        /// </summary>
        public void Dispose()
        {
            // Only sets the flag. The animations themselves are not cancelled, but their setters
            // become no-ops.
            disposed = true;
        }

        /// <summary>
        /// The getter reads the current opacity, so the fade runs from whatever value the element
        /// has when it starts.
        /// </summary>
        IAnimation CreateFadeInAnim(IUIElement animatedElement)
        {
            return new FloatPropertyAnimation(animatedElement)
            {
                Duration = AnimationSettings.TransitionDurationMS,
                Interpolator = AnimationSettings.TransitionInterpolator,
                PropertyGetter = () => animatedElement.Opacity,
                PropertySetter = value =>
                {
                    if (!disposed)
                    {
                        animatedElement.Opacity = value;
                    }
                },
                ToValue = 1
            };
        }

        /// <summary>
        /// Same as the fade in, with the target set to fully transparent.
        /// </summary>
        IAnimation CreateFadeOutAnim(IUIElement animatedElement)
        {
            return new FloatPropertyAnimation(animatedElement)
            {
                Duration = AnimationSettings.TransitionDurationMS,
                Interpolator = AnimationSettings.TransitionInterpolator,
                PropertyGetter = () => animatedElement.Opacity,
                PropertySetter = value =>
                {
                    if (!disposed)
                    {
                        animatedElement.Opacity = value;
                    }
                },
                ToValue = 0
            };
        }
    }
}
