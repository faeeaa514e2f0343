/*
 * Holds the three loading-indicator styles that screens share, each pairing a background colour
 * with a loader colour from the brand-chosen LoadingStylesColors. Each style is created on the
 * first read of its property and then kept, so every caller gets the same object. Its colours come
 * from whichever LoadingStylesColors instance exists at that moment. Colour getters such as
 * ArtistListColors and AccountAndSettingsColors hand these styles out.
 */
using SyviRen.Core.Values.ColorGetters.Styles;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values {
    public static class LoadingStyle {
        private static LoadingBehaviourStyle _grayLoaderOnTransparentBackground;
        private static LoadingBehaviourStyle _grayLoaderOnWhiteBackground;
        private static LoadingBehaviourStyle _whiteLoaderOnBlackBackground;

        public static LoadingBehaviourStyle GrayLoaderOnTransparentBackground => _grayLoaderOnTransparentBackground ?? (_grayLoaderOnTransparentBackground = CreateGrayLoaderOnTransparentBackground());
        public static LoadingBehaviourStyle GrayLoaderOnWhiteBackground => _grayLoaderOnWhiteBackground ?? (_grayLoaderOnWhiteBackground = CreateGrayLoaderOnWhiteBackground());
        public static LoadingBehaviourStyle WhiteLoaderOnBlackBackground => _whiteLoaderOnBlackBackground ?? (_whiteLoaderOnBlackBackground = CreateWhiteLoaderOnBlackBackground());

        /// <summary>
        /// The three factory methods differ only in which background and loader colour pair they
        /// read.
        /// </summary>
        private static LoadingBehaviourStyle CreateGrayLoaderOnTransparentBackground() {
            var colors = LoadingStylesColors.GetInstance();
            return new LoadingBehaviourStyle
            {
                BackgroundColor = colors.GrayOnTransparentBackground,
                LoaderColor = colors.GrayOnTransparentText
            };
        }

        private static LoadingBehaviourStyle CreateGrayLoaderOnWhiteBackground() {
            var colors = LoadingStylesColors.GetInstance();
            return new LoadingBehaviourStyle
            {
                BackgroundColor = colors.GrayOnWhiteBackground,
                LoaderColor = colors.GrayOnWhiteText
            };
        }

        private static LoadingBehaviourStyle CreateWhiteLoaderOnBlackBackground() {
            var colors = LoadingStylesColors.GetInstance();
            return new LoadingBehaviourStyle
            {
                BackgroundColor = colors.WhiteOnBlackBackground,
                LoaderColor = colors.WhiteOnBlackText
            };
        }
    }
}
