/*
 * Chooses the artist list's colours and loader style by brand and caches the choice in a static
 * field on the first GetInstance call. The two sets share the outer background, list background,
 * separator and loader style. They differ only in the header colours.
 */
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters {
    public static class ArtistListColors {
        private static IArtistListColors _instance;

        /// <summary>
        /// AppType.Brand is read only while no instance exists, and every brand except Sellezo gets
        /// SkColors.
        /// </summary>
        public static IArtistListColors GetInstance() {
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

        private class SkColors : IArtistListColors {
            /// <summary>
            /// The outer background uses the framework's Color.WHITE, while the list below uses the
            /// app's Colors.WhiteColor.
            /// </summary>
            public Color Background => Color.WHITE;
            public Color HeaderBackground => Colors.GrayDarker;
            public Color HeaderTitleText => Colors.OrangeColor;
            public Color ListBackground => Colors.WhiteColor;
            public Color ListSeparator => Colors.GrayLightSeparator;
            /// <summary>
            /// Both brands return the same cached GrayLoaderOnTransparentBackground style from
            /// LoadingStyle.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnTransparentBackground;
        }

        /// <summary>
        /// Sellezo sets the header background and title to the same colour, apart from the outer
        /// background.
        /// </summary>
        private class SellezoColors : IArtistListColors {
            public Color Background => Color.WHITE;
            public Color HeaderBackground => Colors.WhiteColor;
            public Color HeaderTitleText => Colors.WhiteColor;
            public Color ListBackground => Colors.WhiteColor;
            public Color ListSeparator => Colors.GrayLightSeparator;
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnTransparentBackground;
        }
    }
}
