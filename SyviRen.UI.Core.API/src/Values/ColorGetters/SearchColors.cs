namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    using Communication.Galaxie;
    using Cyrodor.UI.Core.API.Behavior.Style;
    using Cyrodor.UI.Core.API.Graphic;

    /// <summary>
    /// Holds the search screen colours, including the filter field, the empty-list state and the
    /// loader style.
    /// </summary>
    public static class SearchColors
    {
        private static ISearchColors _instance;

        /// <summary>
        /// A single instance is created from the brand on the first call and returned afterwards.
        /// Anything that is not Sellezo uses the Sk set.
        /// </summary>
        public static ISearchColors GetInstance()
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

        private class SkColors : ISearchColors
        {
            public Color Background => Colors.Black;

            public Color EmptyListBackground => Colors.WhiteColor;

            public Color EmptyListSubText => Colors.GrayMid;

            public Color EmptyListText => Colors.OrangeColor;

            public Color FilterBackground => Colors.WhiteColor;

            /// <summary>
            /// The filter border is transparent in both brands, so the field is set apart only by
            /// its white background.
            /// </summary>
            public Color FilterBorder => Color.TRANSPARENT;

            public Color FilterHint => Colors.GrayHintLightColor;

            public Color FilterText => Colors.OrangeColor;

            public Color ListBackground => Colors.WhiteColor;

            /// <summary>
            /// This is a gray loader on white, which matches ListBackground rather than the black
            /// Background. Both brands use the same loader style.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => SyviRen.UI.Core.API.Values.LoadingStyle.GrayLoaderOnWhiteBackground;

            public Color TextContainerBackground => Colors.WhiteColor;
        }

        private class SellezoColors : ISearchColors
        {
            public Color Background => Colors.Black;

            /// <summary>
            /// The empty-list background is black for Sellezo, so its empty-list texts are white. The
            /// Sk set uses white with orange and gray text instead.
            /// </summary>
            public Color EmptyListBackground => Colors.Black;

            public Color EmptyListSubText => Colors.WhiteColor;

            public Color EmptyListText => Colors.WhiteColor;

            public Color FilterBackground => Colors.WhiteColor;

            public Color FilterBorder => Color.TRANSPARENT;

            public Color FilterHint => Colors.GrayHintColor;

            /// <summary>
            /// The filter text is black on a white filter background, while the Sk set uses orange.
            /// </summary>
            public Color FilterText => Color.BLACK;

            public Color ListBackground => Colors.WhiteColor;

            public LoadingBehaviourStyle LoadingStyle => SyviRen.UI.Core.API.Values.LoadingStyle.GrayLoaderOnWhiteBackground;

            public Color TextContainerBackground => Colors.WhiteColor;
        }
    }
}
