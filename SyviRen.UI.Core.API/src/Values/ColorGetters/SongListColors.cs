namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    using Communication.Galaxie;
    using Cyrodor.UI.Core.API.Behavior.Style;
    using Cyrodor.UI.Core.API.Graphic;

    /// <summary>
    /// Holds the song list colours for the browse, party mix, history and view-all sections.
    /// </summary>
    public static class SongListColors
    {
        private static ISongListColors _instance;

        /// <summary>
        /// The first call chooses the set from the brand, and later calls return the same instance.
        /// Any brand other than Sellezo gets the Sk set.
        /// </summary>
        public static ISongListColors GetInstance()
        {
            if (_instance == null)
            {
                if (AppType.Brand == AppBrand.SELLEZO)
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
        /// The Sk and Sellezo sets differ in the accent colours (orange here, red for Sellezo), in the
        /// party mix background and title, and in the sing-all button border.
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
            /// The loader has a transparent background, so it sits over whichever section
            /// background is showing.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => SyviRen.UI.Core.API.Values.LoadingStyle.GrayLoaderOnTransparentBackground;

            public Color MainContainerBackground => Colors.WhiteColor;

            /// <summary>
            /// The clear-history button has no pressed background colour. Only its text changes
            /// when pressed, to WhitePressedColor.
            /// </summary>
            public Color MyHistoryClearButtonBackground => Colors.GrayDarker;

            public Color MyHistoryClearButtonBorder => Color.TRANSPARENT;

            public Color MyHistoryClearButtonTextNormal => Colors.WhiteColor;

            public Color MyHistoryClearButtonTextPressed => Colors.WhitePressedColor;

            /// <summary>
            /// The party mix section is black here, while the Sellezo set makes it white.
            /// </summary>
            public Color PartyMixBackground => Colors.Black;

            public Color PartyMixListTitleText => Colors.OrangeColor;

            public Color PartyMixSingAllButtonBackgroundNormal => Colors.OrangeColor;

            public Color PartyMixSingAllButtonBackgroundPressed => Colors.OrangePressedColor;

            /// <summary>
            /// This border is transparent for Sk, whereas the Sellezo set gives the sing-all button a
            /// white border.
            /// </summary>
            public Color PartyMixSingAllButtonBorder => Color.TRANSPARENT;

            public Color PartyMixSingAllButtonTextNormal => Colors.WhiteColor;

            public Color PartyMixSingAllButtonTextPressed => Colors.WhitePressedColor;

            public Color ViewAllBackground => Colors.WhiteHeaderColor;

            public Color ViewAllHeaderText => Colors.GrayDark;

            public Color ViewAllQueryText => Colors.OrangeColor;
        }

        /// <summary>
        /// Both brands share the same neutral colours. Only the accent and party mix values below
        /// differ.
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

            public LoadingBehaviourStyle LoadingStyle => SyviRen.UI.Core.API.Values.LoadingStyle.GrayLoaderOnTransparentBackground;

            public Color MainContainerBackground => Colors.WhiteColor;

            public Color MyHistoryClearButtonBackground => Colors.GrayDarker;

            public Color MyHistoryClearButtonBorder => Color.TRANSPARENT;

            public Color MyHistoryClearButtonTextNormal => Colors.WhiteColor;

            public Color MyHistoryClearButtonTextPressed => Colors.WhitePressedColor;

            public Color PartyMixBackground => Colors.WhiteColor;

            public Color PartyMixListTitleText => Colors.WhiteColor;

            /// <summary>
            /// For Sellezo, the pressed sing-all background is RedLightColor rather than a dedicated
            /// pressed colour.
            /// </summary>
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
