/*
 * Supplies the create-account suggestion screen's colors, button style and loading style through
 * ICreateAccountSuggestionColors. Unlike the purely color-based getters, CreateAccountButtonStyle
 * returns a whole ButtonElementStyle from ButtonStyle, so the button's look is taken from a shared
 * style definition. As in the other getters, the brand is read once and the chosen object is
 * cached in _instance.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.Core.Values.ColorGetters
{
    public static class CreateAccountSuggestionColors
    {
        private static ICreateAccountSuggestionColors _instance;

        /// <summary>
        /// Returns the same object on every call after the first, even if AppType.Brand changes
        /// later.
        /// </summary>
        public static ICreateAccountSuggestionColors GetInstance()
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

        private class SkColors : ICreateAccountSuggestionColors
        {
            public Color Background => Colors.WhiteDarkerColor;

            /// <summary>
            /// This brand uses a button style variant distinct from the plain gradient one used by
            /// SellezoColors.
            /// </summary>
            public ButtonElementStyle CreateAccountButtonStyle => ButtonStyle.GradientBackgroundButBlackWeight;
            
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;

            public Color Message => Colors.GrayMid;

            public Color RefuseText => Colors.GrayMid;

            public Color Title => Colors.OrangeColor;
        }

        private class SellezoColors : ICreateAccountSuggestionColors
        {
            public Color Background => Colors.Black;

            /// <summary>
            /// Sellezo takes the plain gradient variant, while SkColors takes its own variant; both
            /// come from ButtonStyle, so changing those definitions affects every screen using
            /// them.
            /// </summary>
            public ButtonElementStyle CreateAccountButtonStyle => ButtonStyle.GradientBackground;
            
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.WhiteLoaderOnBlackBackground;

            public Color Message => Colors.WhiteColor;

            /// <summary>
            /// RefuseText is lighter than Message only in Sellezo; in SkColors both use GrayMid.
            /// </summary>
            public Color RefuseText => Colors.GrayLight;

            public Color Title => Colors.RedColor;
        }
    }
}
