namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    using Communication.Galaxie;
    using Cyrodor.UI.Core.API.Graphic;

    /// <summary>
    /// Holds the onboarding colours: one plain background, five gradient backgrounds and the button
    /// and info text colours.
    /// </summary>
    public static class OnboardingColors
    {
        private static IOnboardingColors _instance;

        /// <summary>
        /// The instance is created lazily from the brand seen on the first call and reused after
        /// that. Any brand that is not Sellezo uses the Sk set.
        /// </summary>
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

        /// <summary>
        /// Every property here currently matches the Sellezo set. Keep the two sets as separate
        /// classes, so that one brand can diverge without touching the other.
        /// </summary>
        private class SkColors : IOnboardingColors
        {
            public Color Background => Colors.Black;

            /// <summary>
            /// Background1 to Background5 are numbered, one gradient each. Any code that picks one
            /// by position depends on this order.
            /// </summary>
            public GradientInfo Background1 => DefaultGradient.BLUE_GRADIENT;

            public GradientInfo Background2 => DefaultGradient.PINK_GRADIENT;

            public GradientInfo Background3 => DefaultGradient.YELLOW_GRADIENT;

            public GradientInfo Background4 => DefaultGradient.ORANGE_GRADIENT;

            public GradientInfo Background5 => DefaultGradient.GREEN_GRADIENT;

            public Color ButtonBackground => Colors.WhiteColor;

            public Color ButtonTextNormal => Colors.Black;

            /// <summary>
            /// The pressed text colour is a separate value from the normal one, so the button gives
            /// visible feedback on its white background.
            /// </summary>
            public Color ButtonTextPressed => Colors.BlackPressedColor;

            public Color InfoText => Colors.WhiteColor;
        }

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
