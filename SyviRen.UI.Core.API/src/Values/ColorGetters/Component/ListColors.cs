/*
 * Returns the list's background and empty-message text colours from a palette picked by app brand
 * on the first call and kept in a static field afterwards. Both palettes return the same pair: a
 * white background and GrayDark text.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    using Cyrodor.UI.Core.API.Graphic;

    public static class ListColors
    {
        private static IListColors _instance;

        /// <summary>
        /// The null check makes construction happen once; later calls skip the brand test entirely.
        /// </summary>
        public static IListColors GetInstance()
        {
            if (_instance == null)
            {
                // Any brand other than CyrodorMusicChoice gets the Sk colours.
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
            IListColors
        {
            public Color Background => Colors.WhiteColor;

            public Color EmptyMessageText => Colors.GrayDark;
        }

		private class SellezoColors :
            IListColors
        {
            public Color Background => Colors.WhiteColor;

            public Color EmptyMessageText => Colors.GrayDark;
        }
    }
}
