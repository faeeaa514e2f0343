/*
 * Supplies the colours of a retry view (background, title and message) as one brand-specific set,
 * which GetInstance picks from AppType.Brand on first use and caches in a static field.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    using Communication.Galaxie;
    using Cyrodor.UI.Core.API.Graphic;

    public static class RetryViewColors
    {
        private static IRetryViewColors _instance;

        /// <summary>
        /// The brand is resolved on the first call only. Every brand except Sellezo falls back to the
        /// Sk set.
        /// </summary>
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
            public Color Background => Colors.WhiteColor;
            public Color Title => Colors.OrangeColor;
            public Color Message => Colors.GrayMid;
        }

        /// <summary>
        /// Against the black Sellezo background both texts are white, while the Sk set uses orange
        /// and mid-gray on white.
        /// </summary>
        private class SellezoColors : IRetryViewColors
        {
            public Color Background => Colors.Black;
            public Color Title => Colors.WhiteColor;
            public Color Message => Colors.WhiteColor;
        }
    }
}
