/*
 * Supplies the home screen's background, header text, image placeholder color and loading style,
 * choosing the brand's set on the first GetInstance call and caching it in _instance. Properties
 * are evaluated on every read, so they follow the current values in Colors and LoadingStyle.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public static class HomeColors
    {
        private static IHomeColors _instance;

        public static IHomeColors GetInstance()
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

        private class SkColors : IHomeColors
        {
            public Color Background => Colors.WhiteColor;
            
            /// <summary>
            /// SkColors uses white for both Background and HeaderText, so the two brands differ
            /// here by more than a color swap.
            /// </summary>
            public Color HeaderText => Colors.WhiteColor;
            
            /// <summary>
            /// Both brands use the same image placeholder color, so changing ImageLoadingColor in
            /// the palette changes it for both.
            /// </summary>
            public Color ImageLoading => Colors.ImageLoadingColor;

            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;
        }

        private class SellezoColors : IHomeColors
        {
            public Color Background => Colors.Black;
            
            public Color HeaderText => Colors.GrayLight;
            
            public Color ImageLoading => Colors.ImageLoadingColor;

            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.WhiteLoaderOnBlackBackground;
        }
    }
}
