/*
 * Declares song list colors with separate groups for the browse, party mix, my history and
 * view-all sections. Alongside these come the filter, list, separator, empty-list and main
 * container colors and a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface ISongListColors
    {
        Color Background { get; }
        Color BrowseBackground { get; }
        Color BrowseListTitleText { get; }
        Color EmptyListText { get; }
        Color FilterBoxBackground { get; }
        Color FilterCurrentlySelected { get; }
        Color FilterNotCurrentlySelected { get; }
        Color FilterTitle { get; }
        Color ListBackground { get; }
        Color ListSeparator { get; }
        LoadingBehaviourStyle LoadingStyle { get; }
        Color MainContainerBackground { get; }
        /// <summary>
        /// The history clear button pairs a background and a border with normal and pressed text
        /// colors.
        /// </summary>
        Color MyHistoryClearButtonBackground { get; }
        Color MyHistoryClearButtonBorder { get; }
        Color MyHistoryClearButtonTextNormal { get; }
        Color MyHistoryClearButtonTextPressed { get; }
        Color PartyMixBackground { get; }
        Color PartyMixListTitleText { get; }
        /// <summary>
        /// The party mix sing-all button has normal and pressed background and text colors, plus a
        /// border.
        /// </summary>
        Color PartyMixSingAllButtonBackgroundNormal { get; }
        Color PartyMixSingAllButtonBackgroundPressed { get; }
        Color PartyMixSingAllButtonBorder { get; }
        Color PartyMixSingAllButtonTextNormal { get; }
        Color PartyMixSingAllButtonTextPressed { get; }
        Color ViewAllBackground { get; }
        Color ViewAllHeaderText { get; }
        Color ViewAllQueryText { get; }
    }
}
