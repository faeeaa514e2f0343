/*
 * Picks the box menu's background and border colours from one of two fixed palettes, chosen by app
 * brand on the first request. The same object is returned on every later call. Callers read
 * properties off the returned interface and never test the brand themselves.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    using Cyrodor.UI.Core.API.Graphic;

    public static class BoxMenuColors
    {
        private static IBoxMenuColors _instance;

        public static IBoxMenuColors GetInstance()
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
            IBoxMenuColors
        {
            public Color Background => Colors.WhiteDarkerColor;

            public Color Border => Colors.GrayHintColor;
        }

		private class SellezoColors :
            IBoxMenuColors
        {
            /// <summary>
            /// Background is the only value that differs between the palettes; the border is
            /// GrayHintColor in both.
            /// </summary>
            public Color Background => Colors.Black;

            public Color Border => Colors.GrayHintColor;
        }
    }
}
