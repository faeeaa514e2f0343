/*
 * Supplies tab menu colors: selected and unselected item title text, separate phone and tablet tab
 * container backgrounds, a tablet title container background, and a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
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
