/*
 * Provides the login screen's background, text colours, button styles, edit-text styles and loader
 * style from one of two brand palettes. The palette is created on the first GetInstance call and
 * cached in a static field. All three edit-text fields use LoginInput in both palettes, and
 * FacebookText is white in both. So only the background, the other texts, the buttons and the
 * loader depend on brand.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters.Login
{
    using Cyrodor.UI.Core.API.Behavior.Style;
    using Cyrodor.UI.Core.API.Graphic;
    using Cyrodor.UI.Core.API.Style;

    public static class LoginColors
    {
        private static ILoginColors _instance;

        public static ILoginColors GetInstance()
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
            ILoginColors
        {
            /// <summary>
            /// Sk's bordered buttons, AlreadyAMember and ForgotPassword, use the semi-bold variant
            /// of ColoredBorder; Sellezo uses plain ColoredBorder for the same two buttons.
            /// </summary>
            public ButtonElementStyle AlreadyAMemberButtonStyle => ButtonStyle.ColoredBorderButSemiBoldWeight;

            public Color Background => Colors.WhiteDarkerColor;

            public EditTextElementStyle ConfirmPasswordEditTextStyle => EditTextStyle.LoginInput;

            public ButtonElementStyle CreateAccountButtonStyle => ButtonStyle.GradientBackgroundButBlackWeight;

            public EditTextElementStyle EmailEditTextStyle => EditTextStyle.LoginInput;

            public Color FacebookText => Colors.WhiteColor;

            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;

            public Color OrText => Colors.GrayMid;

            public EditTextElementStyle PasswordEditTextStyle => EditTextStyle.LoginInput;

            /// <summary>
            /// LegalTextColor and OrText follow the background: dark grays on Sk's WhiteDarkerColor
            /// background, white on Sellezo's black one.
            /// </summary>
            public Color LegalTextColor => Colors.GrayDarker;

            public ButtonElementStyle ForgotPasswordButtonStyle => ButtonStyle.ColoredBorderButSemiBoldWeight;

        }

		private class SellezoColors :
          ILoginColors
        {
            public ButtonElementStyle AlreadyAMemberButtonStyle => ButtonStyle.ColoredBorder;

            public Color Background => Colors.Black;

            public EditTextElementStyle ConfirmPasswordEditTextStyle => EditTextStyle.LoginInput;

            /// <summary>
            /// Sellezo's create-account button is plain GradientBackground, while Sk uses the
            /// black-weight variant. This matches the split on the accept and continue buttons of
            /// the agreement screens.
            /// </summary>
            public ButtonElementStyle CreateAccountButtonStyle => ButtonStyle.GradientBackground;

            public EditTextElementStyle EmailEditTextStyle => EditTextStyle.LoginInput;

            public Color FacebookText => Colors.WhiteColor;

            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.WhiteLoaderOnBlackBackground;

            public Color OrText => Colors.WhiteColor;

            public EditTextElementStyle PasswordEditTextStyle => EditTextStyle.LoginInput;

            public Color LegalTextColor => Colors.WhiteColor;

            public ButtonElementStyle ForgotPasswordButtonStyle => ButtonStyle.ColoredBorder;

        }
    }
}
