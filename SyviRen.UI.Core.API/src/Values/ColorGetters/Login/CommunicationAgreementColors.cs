/*
 * Bundles the communication agreement screen's colours with the button and loading-indicator
 * styles it uses, selecting a brand palette once and caching it. Putting Color, ButtonElementStyle
 * and LoadingBehaviourStyle in one interface lets the screen take its whole look from a single
 * GetInstance call.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters.Login
{
    using Cyrodor.UI.Core.API.Behavior.Style;
    using Cyrodor.UI.Core.API.Graphic;
    using Cyrodor.UI.Core.API.Style;

    public static class CommunicationAgreementColors
    {
        private static ICommunicationAgreementColors _instance;

        public static ICommunicationAgreementColors GetInstance()
        {
            if (_instance == null)
            {
                // Any brand other than CyrodorMusicChoice gets the Sk palette.
                if (AppType.Brand == Communication.Galaxie.AppBrand.CyrodorMusicChoice)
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

        private class SkColors :
            ICommunicationAgreementColors
        {
            public Color Background => Colors.WhiteDarkerColor;

            /// <summary>
            /// The contact-us button uses the bordered style in both palettes. Only the continue
            /// button's style, the background, the loader and the consent text change with brand.
            /// </summary>
            public ButtonElementStyle ContactUsButtonStyle => ButtonStyle.ColoredBorder;

            public ButtonElementStyle ContinueButtonStyle => ButtonStyle.GradientBackgroundButBlackWeight;

            /// <summary>
            /// The loader style named for a white background goes with this palette's
            /// WhiteDarkerColor background; Sellezo's black background gets the loader named for
            /// black.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;

            public Color SpecialOffersConsentText => Colors.GrayMid;
        }

        private class SellezoColors :
            ICommunicationAgreementColors
        {
            public Color Background => Colors.Black;

            public ButtonElementStyle ContactUsButtonStyle => ButtonStyle.ColoredBorder;

            public ButtonElementStyle ContinueButtonStyle => ButtonStyle.GradientBackground;

            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.WhiteLoaderOnBlackBackground;

            public Color SpecialOffersConsentText => Colors.GrayLight;
        }
    }
}
