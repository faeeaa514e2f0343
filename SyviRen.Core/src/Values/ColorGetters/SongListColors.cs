/*
 * Supplies the colors and loading style for the song-list screens, chosen once per process by
 * brand. GetInstance builds one of two private ISongListColors implementations on its first call,
 * based on AppType.Brand. It caches that object in a static field, so every caller shares it
 * afterwards. Each property is an expression body that reads a shared palette value on every
 * access rather than storing its own copy.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Values.ColorGetters
{
    public static class SongListColors
    {
        /// <summary>
        /// Holds the palette chosen on the first GetInstance call. It is assigned only inside
        /// GetInstance and never cleared here, so a brand change after that first call is not
        /// picked up.
        /// </summary>
        private static ISongListColors _instance;

        public static ISongListColors GetInstance()
        {
            // Null means no palette has been picked yet. Once it is set, this branch is skipped
            // and the brand is not read again.
            if (_instance == null)
            {
                // Only an exact match on SELLEZO selects SellezoColors; any other AppBrand value
                // falls through to SkColors.
                if (AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO)
                {
                    _instance = new SellezoColors();
                }
                else
                {
                    _instance = new SkColors();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Default palette: orange accents for list titles, the selected filter, the sing-all
        /// button and the view-all query. The party-mix area is black and the sing-all button has
        /// no border.
        /// </summary>
        private class SkColors : ISongListColors
        {
            public Color Background => Color.WHITE;
            public Color BrowseBackground => Colors.GrayDarker;
            public Color BrowseListTitleText => Colors.OrangeColor;
            public Color EmptyListText => Colors.GrayDarker;
            public Color FilterBoxBackground => Colors.BlackDark;
            public Color FilterCurrentlySelected => Colors.OrangeColor;
            public Color FilterNotCurrentlySelected => Colors.GrayDark;
            public Color FilterTitle => Colors.GrayLight;
            public Color ListBackground => Colors.WhiteColor;
            public Color ListSeparator => Colors.GrayLightSeparator;
            /// <summary>
            /// Both palettes return the same shared loading style, so a change to
            /// GrayLoaderOnTransparentBackground affects either brand.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnTransparentBackground;
            public Color MainContainerBackground => Colors.WhiteColor;
            public Color MyHistoryClearButtonBackground => Colors.GrayDarker;
            public Color MyHistoryClearButtonBorder => Color.TRANSPARENT;
            public Color MyHistoryClearButtonTextNormal => Colors.WhiteColor;
            public Color MyHistoryClearButtonTextPressed => Colors.WhitePressedColor;
            public Color PartyMixBackground => Colors.Black;
            public Color PartyMixListTitleText => Colors.OrangeColor;
            public Color PartyMixSingAllButtonBackgroundNormal => Colors.OrangeColor;
            public Color PartyMixSingAllButtonBackgroundPressed => Colors.OrangePressedColor;
            public Color PartyMixSingAllButtonBorder => Color.TRANSPARENT;
            public Color PartyMixSingAllButtonTextNormal => Colors.WhiteColor;
            public Color PartyMixSingAllButtonTextPressed => Colors.WhitePressedColor;
            public Color ViewAllBackground => Colors.WhiteHeaderColor;
            public Color ViewAllHeaderText => Colors.GrayDark;
            public Color ViewAllQueryText => Colors.OrangeColor;
        }

        /// <summary>
        /// SELLEZO palette: shares most values with SkColors but swaps the orange accents for red
        /// and uses white for the browse and party-mix title text. It also gives the party-mix area
        /// a white background, and gives the sing-all button a white border and a lighter red when
        /// pressed.
        /// </summary>
        private class SellezoColors : ISongListColors
        {
            public Color Background => Color.WHITE;
            public Color BrowseBackground => Colors.GrayDarker;
            public Color BrowseListTitleText => Colors.WhiteColor;
            public Color EmptyListText => Colors.GrayDarker;
            public Color FilterBoxBackground => Colors.BlackDark;
            public Color FilterCurrentlySelected => Colors.RedColor;
            public Color FilterNotCurrentlySelected => Colors.GrayDark;
            public Color FilterTitle => Colors.GrayLight;
            public Color ListBackground => Colors.WhiteColor;
            public Color ListSeparator => Colors.GrayLightSeparator;
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnTransparentBackground;
            public Color MainContainerBackground => Colors.WhiteColor;
            public Color MyHistoryClearButtonBackground => Colors.GrayDarker;
            public Color MyHistoryClearButtonBorder => Color.TRANSPARENT;
            public Color MyHistoryClearButtonTextNormal => Colors.WhiteColor;
            public Color MyHistoryClearButtonTextPressed => Colors.WhitePressedColor;
            public Color PartyMixBackground => Colors.WhiteColor;
            public Color PartyMixListTitleText => Colors.WhiteColor;
            public Color PartyMixSingAllButtonBackgroundNormal => Colors.RedColor;
            public Color PartyMixSingAllButtonBackgroundPressed => Colors.RedLightColor;
            public Color PartyMixSingAllButtonBorder => Colors.WhiteColor;
            public Color PartyMixSingAllButtonTextNormal => Colors.WhiteColor;
            public Color PartyMixSingAllButtonTextPressed => Colors.WhitePressedColor;
            public Color ViewAllBackground => Colors.WhiteHeaderColor;
            public Color ViewAllHeaderText => Colors.GrayDark;
            public Color ViewAllQueryText => Colors.RedColor;
        }
    }
}
