/*
 * Provides the splash screen's background, Facebook text colour, four button styles and loader
 * style from a brand palette built once on first request and cached. The email and reconnect
 * buttons are bordered in both palettes. Sign-in and sign-up use gradient styles, with the
 * bold-weight variant for Sk.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters.Login
{
    using Cyrodor.UI.Core.API.Behavior.Style;
    using Cyrodor.UI.Core.API.Graphic;
    using Cyrodor.UI.Core.API.Style;

    public static class SplashColors
    {
        private static ISplashColors _instance;

        public static ISplashColors GetInstance()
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
            ISplashColors
        {
            public Color Background => Colors.WhiteDarkerColor;

            public ButtonElementStyle EmailButtonStyle => ButtonStyle.ColoredBorder;

            public Color FacebookText => Colors.WhiteColor;

            public ButtonElementStyle ReconnectButtonStyle => ButtonStyle.ColoredBorder;

            /// <summary>
            /// Sign-in and sign-up share one style. Here it is the bold variant, unlike the
            /// black-weight one used by the Sk login create-account button.
            /// </summary>
            public ButtonElementStyle SignInButtonStyle => ButtonStyle.GradientBackgroundButBoldWeight;

            public ButtonElementStyle SignupButtonStyle => ButtonStyle.GradientBackgroundButBoldWeight;

            /// <summary>
            /// The loader draws on a transparent background in both palettes. Like the bordered
            /// buttons and the Facebook text, it is a splash value that ignores the brand.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnTransparentBackground;
        }

		private class SellezoColors :
          ISplashColors
        {
            public Color Background => Colors.Black;

            public ButtonElementStyle EmailButtonStyle => ButtonStyle.ColoredBorder;

            public Color FacebookText => Colors.WhiteColor;

            public ButtonElementStyle ReconnectButtonStyle => ButtonStyle.ColoredBorder;

            public ButtonElementStyle SignInButtonStyle => ButtonStyle.GradientBackground;

            public ButtonElementStyle SignupButtonStyle => ButtonStyle.GradientBackground;

            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnTransparentBackground;
        }
    }
}
