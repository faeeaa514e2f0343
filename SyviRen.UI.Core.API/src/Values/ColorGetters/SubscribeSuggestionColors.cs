namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    using Communication.Galaxie;
    using Cyrodor.UI.Core.API.Behavior.Style;
    using Cyrodor.UI.Core.API.Graphic;
    using Cyrodor.UI.Core.API.Style;

    /// <summary>
    /// Holds the subscription prompt colours along with a loader style and a button style, both
    /// chosen by brand.
    /// </summary>
    public static class SubscribeSuggestionColors
    {
        private static ISubscribeSuggestionColors _instance;

        /// <summary>
        /// The brand is read once at the first call, and the result is cached. Every brand except
        /// Sellezo uses the Sk set.
        /// </summary>
        public static ISubscribeSuggestionColors GetInstance()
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

        private class SkColors : ISubscribeSuggestionColors
        {
            public Color Background => Colors.WhiteDarkerColor;

            /// <summary>
            /// This gray loader is paired with a WhiteDarkerColor background, unlike the Sellezo set,
            /// which uses a white loader on black.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => SyviRen.UI.Core.API.Values.LoadingStyle.GrayLoaderOnWhiteBackground;
            public Color Message => Colors.GrayMid;
            public Color RefuseText => Colors.GrayMid;
            /// <summary>
            /// The subscribe button uses a button style rather than a colour, and the style differs
            /// by brand. Sk uses the BlackWeight variant of the gradient style.
            /// </summary>
            public ButtonElementStyle SubscribeButtonStyle => ButtonStyle.GradientBackgroundButBlackWeight;

            public Color Title => Colors.OrangeColor;
        }

        private class SellezoColors : ISubscribeSuggestionColors
        {
            public Color Background => Colors.Black;

            /// <summary>
            /// The white loader matches the black Background. Change the two together.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => SyviRen.UI.Core.API.Values.LoadingStyle.WhiteLoaderOnBlackBackground;
            public Color Message => Colors.WhiteColor;
            public Color RefuseText => Colors.GrayLight;
            public ButtonElementStyle SubscribeButtonStyle => ButtonStyle.GradientBackground;

            public Color Title => Colors.RedColor;
        }
    }
}
