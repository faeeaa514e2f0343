/*
 * An animated selector with an integer arrow width, height and animation duration, and a settable
 * arrow color.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Core.API.List.Selector
{
    public interface IArrowSelector : IAnimatedListSelector
    {
        int AnimationDuration { get; set; }
        int ArrowHeight { get; set; }
        int ArrowWidth { get; set; }
        void SetArrowColor(Color arrowColor);
    }
}
