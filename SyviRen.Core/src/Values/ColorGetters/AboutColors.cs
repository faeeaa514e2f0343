/*
 * Supplies the About screen's colours through a singleton built lazily on the first GetInstance
 * call. The implementation is chosen from AppType.Brand at that moment. Callers read colours from
 * the returned IAboutColors. Nothing resets _instance, so the chosen brand set stays for the rest
 * of the process.
 */
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters {
    public static class AboutColors {
        private static IAboutColors _instance;

        /// <summary>
        /// Every brand other than Sellezo falls back to SkColors.
        /// </summary>
        public static IAboutColors GetInstance() {
            // AppType.Brand is checked only while no instance exists, so a later brand change does
            // not switch the returned colours.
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

        private class SkColors : IAboutColors {
            public Color Background => Colors.WhiteColor;
            /// <summary>
            /// Both gradient ends are the same orange, so the button has one flat fill colour.
            /// </summary>
            public Color ButtonGradientA => Colors.OrangeColor;
            public Color ButtonGradientB => Colors.OrangeColor;
            public Color ButtonTextNormal => Colors.WhiteColor;
            public Color ButtonTextPressed => Colors.WhitePressedColor;
            public Color DetailsText => Colors.GrayMid;
            public Color VersionText => Colors.GrayDark;
        }

        private class SellezoColors : IAboutColors {
            /// <summary>
            /// Sellezo uses a dark theme, with light text on a black background.
            /// </summary>
            public Color Background => Colors.Black;
            /// <summary>
            /// Unlike Sk, the two ends are different RGB values, so this button shows a real
            /// two-colour gradient.
            /// </summary>
            public Color ButtonGradientA => Color.FromRGB(212, 90, 103);
            public Color ButtonGradientB => Color.FromRGB(206, 43, 132);
            public Color ButtonTextNormal => Colors.WhiteColor;
            public Color ButtonTextPressed => Colors.WhitePressedColor;
            public Color DetailsText => Colors.WhiteColor;
            public Color VersionText => Colors.WhiteDarkerColor;
        }
    }
}
