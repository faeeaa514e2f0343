/*
 * Gives the user's karaoke screen its background color and loader style, choosing between two
 * private sets by AppType.Brand. GetInstance builds one set on its first call and returns that
 * same object afterwards, so the brand must be set before then.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    /// <summary>
    /// Colors for the user's own karaoke screen, per brand.
    /// </summary>
    public static class MyKaraokeColors
    {
        private static IMyKaraokeColors _instance;

        /// <summary>
        /// First call picks and caches the set; it is never replaced afterwards.
        /// </summary>
        public static IMyKaraokeColors GetInstance()
        {
            if (_instance == null)
            {
                // Before SetBrand runs, AppType.Brand falls back to SELLEZO, so an early call
                // caches SellezoColors.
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
            /// The Values prefix is needed because the bare name LoadingStyle here would mean this
            /// property.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;
        }

        private class SellezoColors : IMyKaraokeColors
        {
            public Color Background => Colors.Black;
            
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.WhiteLoaderOnBlackBackground;
        }
    }
}
