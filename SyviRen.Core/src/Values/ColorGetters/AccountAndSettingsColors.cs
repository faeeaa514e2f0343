/*
 * Gives the account-and-settings screen its colours and loading-indicator style through a cached
 * IAccountAndSettingsColors chosen by brand. GetInstance builds either the Sellezo set or the Sk
 * set on first use and returns that same object afterwards. LoadingStyle forwards to the shared
 * LoadingStyle cache, so reading it may build that style from LoadingStylesColors.
 */
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters {
    public static class AccountAndSettingsColors {
        private static IAccountAndSettingsColors _instance;

        /// <summary>
        /// The brand is read once. Any brand other than Sellezo gets the Sk colours.
        /// </summary>
        public static IAccountAndSettingsColors GetInstance() {
            if (_instance == null) {
                if (AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO) {
                    _instance = new SellezoColors();
                }
                else {
                    _instance = new SkColors();
                }
            }

            return _instance;
        }

        /// <summary>
        /// In the Sk set, a dark gray account strip carries orange and off-white text, on an
        /// off-white page background.
        /// </summary>
        private class SkColors : IAccountAndSettingsColors {
            public Color AccountInfoBackground => Colors.GrayDarker;
            public Color AccountInfoLeftText => Colors.OrangeColor;
            public Color AccountInfoRightText => Colors.WhiteDarkerColor;
            public Color SettingsText => Colors.OrangeColor;
            public Color Background => Colors.WhiteDarkerColor;
            /// <summary>
            /// Goes through LoadingStyle's lazy property, so the loader style is created the first
            /// time any caller reads it.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;
        }

        /// <summary>
        /// The dark Sellezo background takes the white loader on black, not a gray one.
        /// </summary>
        private class SellezoColors : IAccountAndSettingsColors {
            public Color AccountInfoBackground => Colors.Black;
            public Color AccountInfoLeftText => Colors.RedLightColor;
            public Color AccountInfoRightText => Colors.WhiteColor;
            public Color SettingsText => Colors.WhiteColor;
            /// <summary>
            /// Here the page background is dark gray, while the account strip above is black.
            /// </summary>
            public Color Background => Colors.GrayDarker;
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.WhiteLoaderOnBlackBackground;
        }
    }
}
