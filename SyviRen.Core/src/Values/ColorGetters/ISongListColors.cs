/*
 * Supplies song list colors grouped by area (main container, browse, party mix, view-all and
 * history), with a shared background, list background, separator, empty-list text, filter colors
 * and a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public interface ISongListColors
    {
        Color Background { get; }

        Color BrowseBackground { get; }

        Color BrowseListTitleText { get; }

        Color EmptyListText { get; }

        Color FilterBoxBackground { get; }

        Color FilterCurrentlySelected { get;  }

        Color FilterNotCurrentlySelected { get;  }

        Color FilterTitle { get; }

        Color ListBackground { get; }

        Color ListSeparator { get; }
        
        LoadingBehaviourStyle LoadingStyle { get; }

        Color MainContainerBackground { get; }

        /// <summary>
        /// The history clear button has background and border colors, plus text colors for the
        /// normal and pressed states.
        /// </summary>
        Color MyHistoryClearButtonBackground { get; }

        Color MyHistoryClearButtonBorder { get; }

        Color MyHistoryClearButtonTextNormal { get; }

        Color MyHistoryClearButtonTextPressed { get; }

        Color PartyMixBackground { get; }

        Color PartyMixListTitleText { get; }

        /// <summary>
        /// The party mix sing-all button has a border, normal and pressed backgrounds, and normal
        /// and pressed text colors.
        /// </summary>
        Color PartyMixSingAllButtonBackgroundNormal { get; }

        Color PartyMixSingAllButtonBackgroundPressed { get;  }

        Color PartyMixSingAllButtonBorder { get; }

        Color PartyMixSingAllButtonTextNormal { get; }
        
        Color PartyMixSingAllButtonTextPressed { get;  }

        Color ViewAllBackground { get; }

        Color ViewAllHeaderText { get; }
        
        Color ViewAllQueryText { get; }
    }
}
