/*
 * Supplies the animations a header uses: in and out animations for its left, right and title
 * elements, and visibility animations for the whole header that also take an animation direction.
 * Each method hands back an IAnimation for the caller to use, and the delegate itself is
 * disposable.
 */
using System;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Controller;

namespace Cyrodor.UI.Core.API.UIElement
{
    public interface IHeaderAnimationDelegate : IDisposable
    {
        IAnimation AnimateLeftElementIn(IUIElement leftElement);
        IAnimation AnimateLeftElementOut(IUIElement leftElement);
        IAnimation AnimateRightElementIn(IUIElement rightElement);
        IAnimation AnimateRightElementOut(IUIElement rightElement);
        IAnimation AnimateTitleElementIn(IUIElement titleElement);
        IAnimation AnimateTitleElementOut(IUIElement titleElement);
        IAnimation AnimateVisibilityGone(IUIElement headerElement, AnimationDirection animationDirection);
        IAnimation AnimateVisibilityVisible(IUIElement headerElement, AnimationDirection animationDirection);
    }
}
