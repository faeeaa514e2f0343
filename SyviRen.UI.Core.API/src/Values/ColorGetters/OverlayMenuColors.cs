namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    using Communication.Galaxie;
    using Cyrodor.UI.Core.API.Graphic;

    /// <summary>
    /// Holds the overlay menu colours. The outer background is transparent in both brands, while
    /// the side menu and item colours differ by brand.
    /// </summary>
    public static class OverlayMenuColors
    {
        private static IOverlayMenuColors _instance;

        /// <summary>
        /// Cached after the first call, so the brand is resolved only once. Brands other than Sellezo
        /// get the Sk set.
        /// </summary>
        public static IOverlayMenuColors GetInstance()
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

        private class SkColors : IOverlayMenuColors
        {
            public Color Background => Color.TRANSPARENT;
            public Color ImageContainerBackground => Colors.WhiteColor;
            /// <summary>
            /// Title text is orange here but white in the Sellezo set, to contrast with each brand's
            /// side menu background.
            /// </summary>
            public Color ItemTitleText => Colors.OrangeColor;
            public Color SideMenuBackground => Colors.WhiteDarkerColor;
        }

        private class SellezoColors : IOverlayMenuColors
        {
            public Color Background => Color.TRANSPARENT;
            public Color ImageContainerBackground => Colors.GrayDarker;
            public Color ItemTitleText => Colors.WhiteColor;
            public Color SideMenuBackground => Colors.Black;
        }
    }
}
