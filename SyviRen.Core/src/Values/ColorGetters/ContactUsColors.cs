/*
 * Supplies the contact-us screen's colors and loading style through IContactUsColors, picking one
 * of two private implementations by brand. GetInstance reads AppType.Brand only on its first call,
 * stores the chosen object in a static field and returns that same object on every later call, so
 * a brand set after that first call has no effect here. Each property is an expression body, so it
 * reads the shared Colors palette or LoadingStyle value at the moment it is asked, not when the
 * instance is created.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    /// <summary>
    /// Picks one color set per screen for the running brand: SongMyKaraoke gets SellezoColors, every
    /// other brand value gets SkColors.
    /// </summary>
    public static class ContactUsColors
    {
        /// <summary>
        /// Holds the implementation chosen on the first GetInstance call; it stays null until then.
        /// </summary>
        private static IContactUsColors _instance;

        public static IContactUsColors GetInstance()
        {
            // Null is the only signal that no choice has been made yet, so the brand test runs
            // once and later calls skip it.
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

        private class SkColors : IContactUsColors
        {
            public Color Background => Colors.WhiteDarkerColor;

            public Color ButtonGradientA => Colors.OrangeColor;
            public Color ButtonGradientB => Colors.OrangeLightColor;
            
            public Color CategorySelectButtonNormal => Colors.WhiteColor;
            public Color CategorySelectButtonPressed => Colors.WhitePressedColor;
            
            public Color EditTextBackground => Color.WHITE;
            public Color EditTextBorder => Colors.GrayLight;
            public Color EditTextText => Colors.OrangeColor;
            
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;
        }
        
        private class SellezoColors : IContactUsColors
        {
            public Color Background => Colors.Black;
            
            /// <summary>
            /// The Sellezo button gradient is built from literal RGB components rather than the
            /// shared Colors palette, so editing the palette leaves these two colors unchanged.
            /// </summary>
            public Color ButtonGradientA => Color.FromRGB(212,90,103);
            public Color ButtonGradientB => Color.FromRGB(206,43,132);
            
            public Color CategorySelectButtonNormal => Colors.WhiteColor;
            public Color CategorySelectButtonPressed => Colors.WhitePressedColor;
            
            public Color EditTextBackground => Color.WHITE;
            /// <summary>
            /// A transparent border means the Sellezo edit field has no visible outline; only its
            /// white background marks its edges.
            /// </summary>
            public Color EditTextBorder => Color.TRANSPARENT;
            public Color EditTextText => Color.BLACK;
            
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.WhiteLoaderOnBlackBackground;
        }
    }
}
