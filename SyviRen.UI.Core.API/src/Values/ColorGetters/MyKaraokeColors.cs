namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    using Communication.Galaxie;
    using Cyrodor.UI.Core.API.Behavior.Style;
    using Cyrodor.UI.Core.API.Graphic;

    /// <summary>
    /// Holds the background and loader style for the personal area, chosen once per brand.
    /// </summary>
    public static class MyKaraokeColors
    {
        private static IMyKaraokeColors _instance;

        /// <summary>
        /// The first call fixes the brand, and the same instance is returned from then on. Any
        /// brand other than Sellezo gets the Sk set.
        /// </summary>
        public static IMyKaraokeColors GetInstance()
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

        private class SkColors : IMyKaraokeColors
        {
            public Color Background => Colors.WhiteColor;

            /// <summary>
            /// The loader style has to match Background. The Sk set pairs a gray loader with a
            /// white background, and the Sellezo set pairs a white loader with black.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => SyviRen.UI.Core.API.Values.LoadingStyle.GrayLoaderOnWhiteBackground;
        }

        private class SellezoColors : IMyKaraokeColors
        {
            public Color Background => Colors.Black;

            /// <summary>
            /// If Background changes, this loader style must change with it, or the loader may not
            /// show against the background.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => SyviRen.UI.Core.API.Values.LoadingStyle.WhiteLoaderOnBlackBackground;
        }
    }
}
