/*
 * Directions a transition can travel; None is the default that SetRoot uses.
 */
namespace Cyrodor.UI.Core.API.Controller
{
    public enum AnimationDirection
    {
        None,
        LeftToRight,
        RightToLeft,
        BottomToTop,
        TopToBottom
    }
}
