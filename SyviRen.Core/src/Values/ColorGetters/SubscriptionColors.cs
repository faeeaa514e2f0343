/*
 * Supplies the text, background and loader settings for the subscription screen, one palette per
 * brand. The first GetInstance call reads AppType.Brand, constructs SellezoColors or SkColors, and
 * stores it in a static field. Every later call returns that same object without checking the
 * brand again.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Values.ColorGetters
{
    public static class SubscriptionColors
    {
        private static ISubscriptionColors _instance;

        public static ISubscriptionColors GetInstance()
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

        /// <summary>
        /// Light scheme: a near-white background, mid-gray body text, an orange title and the gray
        /// loader style named for a white background.
        /// </summary>
        private class SkColors : ISubscriptionColors
        {
            public Color Background => Colors.WhiteDarkerColor;
            public Color FeatureText => Colors.GrayMid;
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;
            public Color OtherInfoText => Colors.GrayMid;
            public Color PriceInfoText => Colors.GrayMid;
            public Color PrivacyButton => Colors.GrayDark;
            public Color TitleText => Colors.OrangeColor;
        }

        /// <summary>
        /// Dark scheme: a black background with white and light-gray text, a red title, and the
        /// white-on-black loader so the spinner matches the background.
        /// </summary>
        private class SellezoColors : ISubscriptionColors
        {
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
