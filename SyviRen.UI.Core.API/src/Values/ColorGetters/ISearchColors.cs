/*
 * Declares the search screen colors for the background, the empty list and its texts, the filter
 * box with its border, hint and text, the list, and the text container, plus a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface ISearchColors
    {
        Color Background { get; }
        Color EmptyListBackground { get; }
        Color EmptyListSubText { get; }
        Color EmptyListText { get; }
        Color FilterBackground { get; }
        Color FilterBorder { get; }
        Color FilterHint { get; }
        Color FilterText { get; }
        Color ListBackground { get; }
        LoadingBehaviourStyle LoadingStyle { get; }
        Color TextContainerBackground { get; }
    }
}
