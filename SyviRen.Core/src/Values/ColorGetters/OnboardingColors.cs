/*
 * Supplies the onboarding screen's colors: a solid background, five background gradients, button
 * colors for the normal and pressed states, and info text. The brand is read once in GetInstance
 * and the result cached in _instance. Both implementations currently return identical values for
 * every property, so the brand choice changes nothing visible here; a change meant for both brands
 * must still be made in both classes.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public static class OnboardingColors
    {
        private static IOnboardingColors _instance;

        public static IOnboardingColors GetInstance()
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

        private class SkColors : IOnboardingColors
        {
            public Color Background => Colors.Black;

            /// <summary>
            /// Background1 through Background5 each return a fixed DefaultGradient preset; both
            /// brands use the same five presets in the same order.
            /// </summary>
            public GradientInfo Background1 => DefaultGradient.BLUE_GRADIENT;
            public GradientInfo Background2 => DefaultGradient.PINK_GRADIENT;
            public GradientInfo Background3 => DefaultGradient.YELLOW_GRADIENT;
            public GradientInfo Background4 => DefaultGradient.ORANGE_GRADIENT;
            public GradientInfo Background5 => DefaultGradient.GREEN_GRADIENT;

            public Color ButtonBackground => Colors.WhiteColor;

            public Color ButtonTextNormal => Colors.Black;
            /// <summary>
            /// Only the button text changes on press; ButtonBackground stays the same in both
            /// states.
            /// </summary>
            public Color ButtonTextPressed => Colors.BlackPressedColor;

            public Color InfoText => Colors.WhiteColor;
        }

        /// <summary>
        /// Mirrors SkColors value for value; keep the two in step or diverge them on purpose.
        /// </summary>
        private class SellezoColors : IOnboardingColors
        {
            public Color Background => Colors.Black;

            public GradientInfo Background1 => DefaultGradient.BLUE_GRADIENT;
            public GradientInfo Background2 => DefaultGradient.PINK_GRADIENT;
            public GradientInfo Background3 => DefaultGradient.YELLOW_GRADIENT;
            public GradientInfo Background4 => DefaultGradient.ORANGE_GRADIENT;
            public GradientInfo Background5 => DefaultGradient.GREEN_GRADIENT;
            
            public Color ButtonBackground => Colors.WhiteColor;
            
            public Color ButtonTextNormal => Colors.Black;
            public Color ButtonTextPressed => Colors.BlackPressedColor;
            
            public Color InfoText => Colors.WhiteColor;
        }
    }
}
