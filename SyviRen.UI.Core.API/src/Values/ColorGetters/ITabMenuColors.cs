/*
 * Declares the tab menu colors: selected and unselected item titles, tab container backgrounds
 * split by phone and tablet, a tablet-only title container background, and a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface ITabMenuColors
    {
        Color ItemTitleSelectedText { get; }

        LoadingBehaviourStyle LoadingStyle { get; }

        Color ItemTitleUnselectedText { get; }

        Color PhoneTabContainerBackground { get; }

        Color TabletTabContainerBackground { get; }

        Color TabletTabTitleContainerBackground { get; }
    }
}
