/*
 * Supplies the login screen's colors and control styles through one shared ILogOnColors instance.
 * GetInstance creates that instance on the first call from AppType.Brand and returns the cached
 * object afterwards. A brand change after the first call therefore has no effect.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.Implementation.Graphic;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Login;
using Colors = SyviRen.UI.Core.API.Values.Colors;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Login
{
    /// <summary>
    /// Login-screen styling chosen by app brand; the SELLEZO brand gets a dark palette, every other
    /// brand the light one.
    /// </summary>
    public static class LogOnColors
    {
        /// <summary>
        /// Null until the first GetInstance call and never replaced once set.
        /// </summary>
        private static ILogOnColors _instance;

        #region Access

        public static ILogOnColors GetInstance()
        {
            if (_instance == null)
            {
                // The brand is read only while _instance is still null.
                if (AppType.Brand == Communication.API.AppBrand.SELLEZO)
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

        #endregion Access

        #region Internal

        /// <summary>
        /// The light variant uses an off-white background, gray OrText, a gray loader on white, and
        /// the button styles with the heavier weight variants.
        /// </summary>
        private class SkColors : ILogOnColors
        {
            #region Access

            public Color Background => Colors.WhiteDarkerColor;

            public EditTextElementStyle EmailEditTextStyle => EditTextStyle.LoginInput;

            public Color FacebookText => Colors.WhiteColor;

            public ButtonElementStyle ForgotPasswordButtonStyle => ButtonStyle.ColoredBorderButSemiBoldWeight;

            public Cyrodor.UI.Core.API.Behavior.Style.LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;

            public ButtonElementStyle LogOnButtonStyle => ButtonStyle.GradientBackgroundButBlackWeight;

            public ButtonElementStyle NotYetAMemberButtonStyle => ButtonStyle.ColoredBorderButSemiBoldWeight;

            public Color OrText => Colors.GrayMid;

            public EditTextElementStyle PasswordEditTextStyle => EditTextStyle.LoginInput;

            #endregion Access
        }

        /// <summary>
        /// The dark variant uses a black background, white OrText, a white loader on black, and
        /// plain ColoredBorder and GradientBackground buttons. Its edit-text styles and Facebook
        /// text color match SkColors.
        /// </summary>
        private class SellezoColors : ILogOnColors
        {
            #region Access

            public Color Background => Colors.Black;

            public EditTextElementStyle EmailEditTextStyle => EditTextStyle.LoginInput;

            public Color FacebookText => Colors.WhiteColor;

            public ButtonElementStyle ForgotPasswordButtonStyle => ButtonStyle.ColoredBorder;

            public Cyrodor.UI.Core.API.Behavior.Style.LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.WhiteLoaderOnBlackBackground;

            public ButtonElementStyle LogOnButtonStyle => ButtonStyle.GradientBackground;

            public ButtonElementStyle NotYetAMemberButtonStyle => ButtonStyle.ColoredBorder;

            public Color OrText => Colors.WhiteColor;

            public EditTextElementStyle PasswordEditTextStyle => EditTextStyle.LoginInput;

            #endregion Access
        }

        #endregion Internal
    }
}
