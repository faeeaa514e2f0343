/*
 * Supplies the EULA agreement screen's background, agreement text colour, button styles and
 * loading style. They are chosen by app brand on the first call and held in a static field for all
 * later calls. The EULA and privacy policy buttons share the bordered style in both palettes. The
 * accept button takes the gradient style, with Sk using its black-weight variant.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters.Login
{
    using Cyrodor.UI.Core.API.Behavior.Style;
    using Cyrodor.UI.Core.API.Graphic;
    using Cyrodor.UI.Core.API.Style;

    public static class EulaAgreementColors
    {
        private static IEulaAgreementColors _instance;

        public static IEulaAgreementColors GetInstance()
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
            IEulaAgreementColors
        {
            /// <summary>
            /// This is the same style as ContinueButtonStyle in the Sk palette of
            /// CommunicationAgreementColors.
            /// </summary>
            public ButtonElementStyle AcceptButtonStyle => ButtonStyle.GradientBackgroundButBlackWeight;

            public Color Background => Colors.WhiteDarkerColor;

            public Color EulaAndPrivacyPolicyAgreementText => Colors.GrayMid;

            public ButtonElementStyle EulaButtonStyle => ButtonStyle.ColoredBorder;

            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;

            public ButtonElementStyle PrivacyPolicyButtonStyle => ButtonStyle.ColoredBorder;
        }

        private class SellezoColors :
            IEulaAgreementColors
        {
            public ButtonElementStyle AcceptButtonStyle => ButtonStyle.GradientBackground;

            public Color Background => Colors.Black;

            /// <summary>
            /// Text is white here against the black background; Sk uses GrayMid against its
            /// WhiteDarkerColor background.
            /// </summary>
            public Color EulaAndPrivacyPolicyAgreementText => Colors.WhiteColor;

            public ButtonElementStyle EulaButtonStyle => ButtonStyle.ColoredBorder;

            /// <summary>
            /// The loader named for a black background matches this palette's Background.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.WhiteLoaderOnBlackBackground;

            public ButtonElementStyle PrivacyPolicyButtonStyle => ButtonStyle.ColoredBorder;
        }
    }
}
