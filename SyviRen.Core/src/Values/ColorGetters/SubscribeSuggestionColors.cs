/*
 * Supplies the colors, loading style and subscribe button style for the subscribe-suggestion
 * screen, picked once by brand. GetInstance creates SellezoColors for SELLEZO and SkColors for any
 * other brand on its first call, then returns the cached object.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Values.ColorGetters
{
    public static class SubscribeSuggestionColors
    {
        /// <summary>
        /// Set on the first GetInstance call and shared by every caller after it.
        /// </summary>
        private static ISubscribeSuggestionColors _instance;

        public static ISubscribeSuggestionColors GetInstance()
        {
            if (_instance == null)
            {
                if (AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO)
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
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;
            public Color Message => Colors.GrayMid;
            public Color RefuseText => Colors.GrayMid;
            /// <summary>
            /// This property returns a button style from the shared ButtonStyle set rather than a
            /// color. The two palettes pick different gradient variants.
            /// </summary>
            public ButtonElementStyle SubscribeButtonStyle => ButtonStyle.GradientBackgroundButBlackWeight;
            public Color Title => Colors.OrangeColor;
        }

        private class SellezoColors : ISubscribeSuggestionColors
        {
            /// <summary>
            /// SELLEZO uses a dark scheme: a black background, a white message and the
            /// white-on-black loader to match.
            /// </summary>
            public Color Background => Colors.Black;
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.WhiteLoaderOnBlackBackground;
            public Color Message => Colors.WhiteColor;
            public Color RefuseText => Colors.GrayLight;
            public ButtonElementStyle SubscribeButtonStyle => ButtonStyle.GradientBackground;
            public Color Title => Colors.RedColor;
        }
    }
}
