namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    using Communication.Galaxie;
    using Cyrodor.UI.Core.API.Behavior.Style;
    using Cyrodor.UI.Core.API.Graphic;

    /// <summary>
    /// Holds the colours for the view-all artists list shown from search.
    /// </summary>
    public static class SearchViewAllArtistsColors
    {
        private static ISearchViewAllArtistsColors _instance;

        /// <summary>
        /// The brand is fixed at the first call, and the cached set is reused. Non-Sellezo brands get
        /// the Sk set.
        /// </summary>
        public static ISearchViewAllArtistsColors GetInstance()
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
        /// This matches the Sellezo set except for QueryText, which is orange here and red for Sellezo.
        /// </summary>
        private class SkColors : ISearchViewAllArtistsColors
        {
            public Color Background => Color.WHITE;

            public Color HeaderBackground => Colors.WhiteHeaderColor;

            public Color HeaderText => Colors.GrayDark;

            public Color ListBackground => Colors.WhiteColor;

            public Color ListSeparator => Colors.GrayLightSeparator;

            /// <summary>
            /// The gray loader suits the white Background and ListBackground, which are the same in
            /// both brands.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => SyviRen.UI.Core.API.Values.LoadingStyle.GrayLoaderOnWhiteBackground;

            public Color QueryText => Colors.OrangeColor;
        }

        private class SellezoColors : ISearchViewAllArtistsColors
        {
            public Color Background => Color.WHITE;

            public Color HeaderBackground => Colors.WhiteHeaderColor;

            public Color HeaderText => Colors.GrayDark;

            public Color ListBackground => Colors.WhiteColor;

            public Color ListSeparator => Colors.GrayLightSeparator;

            public LoadingBehaviourStyle LoadingStyle => SyviRen.UI.Core.API.Values.LoadingStyle.GrayLoaderOnWhiteBackground;

            public Color QueryText => Colors.RedColor;
        }
    }
}
