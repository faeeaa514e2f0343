/*
 * Builds the default navigation transition. Each call creates a multi animation that fades the
 * view in or out, slides it relative to the Container depending on direction, and starts it at
 * once. Slide distances are ratios of the Container's size, so Container must be assigned before
 * Animate is called. Direction and in/out cases with no slide only fade.
 */
using System;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using AnimationEasing = Cyrodor.UI.Core.API.Animation.AnimationEasing;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    /// <summary>
    /// Defines a delegate implementation containing default transition animations. 
    /// Used by <see cref="INavigationController"/>s and <see cref="INavigationPanel"/>s as transition application definitions. 
    /// </summary>
    public class NavigationControllerAnimationDelegate : INavigationControllerAnimationDelegate
    {
        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public IUIElementContainer Container { get; set; }

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public IAnimation Animate(IUIElement view, AnimationDirection direction, bool inAnim, Action<bool> onAnimationEndAction)
        {
            // Alpha goes to 1 for an in-animation and to 0 for an out-animation, starting from the
            // view's current alpha. The caller's end action is passed straight through.
            var animation = new MultiAnimation(view)
            {
                Duration = AnimationSettings.TransitionDurationMS,
                Interpolator = AnimationSettings.TransitionInterpolator,
                ToAlpha = inAnim ? 1 : 0,
                OnAnimationEndAction = onAnimationEndAction
            };
            AddTranslateAnim(animation, direction, inAnim);

            // The animation is started here, so the returned animation is already running.
            animation.Start();
            return animation;
        }

        void AddTranslateAnim(IMultiAnimation multiAnimation, AnimationDirection direction, bool inAnim)
        {
            switch (direction)
            {
                // Example for an in-animation: X goes from ratio -1 to 0 of the Container,
                // entering from one container width to the left. An out-animation goes from 0 to 1
                // and leaves to the right. Y uses the view itself with 0 and 0, so there is no
                // vertical move.
                case AnimationDirection.LeftToRight:
                    multiAnimation.TranslateFromToRelativeView(
                        Container,
                        inAnim ? -1 : 0,
                        Container,
                        inAnim ? 0 : 1,
                        multiAnimation.UIElement,
                        0,
                        multiAnimation.UIElement,
                        0);
                    break;
                // Mirror of LeftToRight: an in-animation enters from +1 and an out-animation
                // leaves toward -1.
                case AnimationDirection.RightToLeft:
                    multiAnimation.TranslateFromToRelativeView(
                        Container,
                        inAnim ? 1 : 0,
                        Container,
                        inAnim ? 0 : -1,
                        multiAnimation.UIElement,
                        0,
                        multiAnimation.UIElement,
                        0);
                    break;
                case AnimationDirection.BottomToTop:
                    // Only in-animations slide here, with Y going from 1 to 0 of the Container. An
                    // out-animation in this direction only fades.
                    if (inAnim)
                    {
                        multiAnimation.TranslateFromToRelativeView(
                            multiAnimation.UIElement,
                            0,
                            multiAnimation.UIElement,
                            0,
                            Container,
                            1,
                            Container,
                            0);
                    }
                    break;
                case AnimationDirection.TopToBottom:
                    // Only out-animations slide here, with Y going from 0 to 1. An in-animation in
                    // this direction only fades.
                    if (!inAnim)
                    {
                        multiAnimation.TranslateFromToRelativeView(
                            multiAnimation.UIElement,
                            0,
                            multiAnimation.UIElement,
                            0,
                            Container,
                            0,
                            Container,
                            1);
                    }
                    break;
                case AnimationDirection.None:
                    break;
                // Any direction not handled above throws.
                default:
                    throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
            }
        }
    }
}
