/*
 * Supplies the subscription screen's colours and its loading style per brand. GetInstance creates
 * the palette once, on the first call, and hands back the same object afterwards.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public static class SubscriptionColors
    {
        /// <summary>
        /// Holds the cached palette. It is set only inside GetInstance.
        /// </summary>
        private static ISubscriptionColors _instance = null;
        public static ISubscriptionColors GetInstance()
        {
            if (_instance == null)
            {
                // Only SELLEZO gets the SELLEZO palette. Every other brand value, including any added
                // later, falls through to SkColors.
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

        private class SkColors : ISubscriptionColors
        {
            public Color Background => Colors.WhiteDarkerColor;
            public Color FeatureText => Colors.GrayMid;
            /// <summary>
            /// This is qualified with Values. because, inside this class, the bare name
            /// LoadingStyle would resolve to this property itself rather than to the
            /// Values.LoadingStyle holder.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;
            public Color OtherInfoText => Colors.GrayMid;
            public Color PriceInfoText => Colors.GrayMid;
            public Color PrivacyButton => Colors.GrayDark;
            public Color TitleText => Colors.OrangeColor;
        }

        private class SellezoColors : ISubscriptionColors
        {
            /// <summary>
            /// SELLEZO uses a black background with white and light-gray text. Its loading style is
            /// chosen to match: a white loader on a black background.
            /// </summary>
            public Color Background => Colors.Black;
            public Color FeatureText => Colors.WhiteColor;
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.WhiteLoaderOnBlackBackground;
            public Color OtherInfoText => Colors.GrayLight;
            public Color PriceInfoText => Colors.WhiteColor;
            public Color PrivacyButton => Colors.WhiteColor;
            public Color TitleText => Colors.RedColor;
        }
   }
}
