/*
 * Supplies the retry view's background, title and message colors, choosing the brand's set from
 * AppType.Brand on the first GetInstance call and returning that cached object afterwards.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public static class RetryViewColors
    {
        private static IRetryViewColors _instance;

        public static IRetryViewColors GetInstance()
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

        private class SkColors : IRetryViewColors
        {
            /// <summary>
            /// Title and message colors must stay readable against this background: orange and gray
            /// on white, white on black in SellezoColors.
            /// </summary>
            public Color Background => Colors.WhiteColor;

            /// <summary>
            /// In SkColors the title and message differ in color, orange and gray.
            /// </summary>
            public Color Title => Colors.OrangeColor;

            public Color Message => Colors.GrayMid;
        }
        
        private class SellezoColors : IRetryViewColors
        {
            public Color Background => Colors.Black;
            
            public Color Title => Colors.WhiteColor;

            /// <summary>
            /// Sellezo gives title and message the same white, so color alone no longer tells them
            /// apart.
            /// </summary>
            public Color Message => Colors.WhiteColor;
        }
    }
}
