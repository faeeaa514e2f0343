/*
 * Animates a view within a container in a given direction, with inAnim choosing between in and
 * out. It returns the IAnimation and calls back with a bool when the animation ends.
 */
using System;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.Controller
{
    public interface INavigationControllerAnimationDelegate
    {
        IUIElementContainer Container { get; set; }

        IAnimation Animate(IUIElement view, AnimationDirection direction, bool inAnim, Action<bool> animationEndAction);
    }
}
