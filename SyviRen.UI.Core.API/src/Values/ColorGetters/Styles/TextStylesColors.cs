/*
 * Returns brand-specific colours for text styles: titles, links, bold and default text. The first
 * GetInstance call chooses the palette from AppType.Brand, and every later call returns that same
 * object.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Styles
{
    public static class TextStylesColors
    {
        /// <summary>
        /// Null until the first GetInstance call.
        /// </summary>
        private static ITextStylesColors _instance = null;
        public static ITextStylesColors GetInstance()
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

        private class SkColors : ITextStylesColors
        {
            /// <summary>
            /// Blue titles and links use CyrodorBlueColor in both palettes.
            /// </summary>
            public Color BlueTitleText => Colors.CyrodorBlueColor;
            /// <summary>
            /// Body, bold and attributed text share GrayMid here. SELLEZO uses GrayDark for the
            /// same three.
            /// </summary>
            public Color BoldAttributedText => Colors.GrayMid;
            public Color BoldText => Colors.GrayMid;
            public Color LinkStyleText => Colors.CyrodorBlueColor;
            public Color DefaultText => Colors.GrayMid;
        }

        private class SellezoColors : ITextStylesColors
        {
            public Color BlueTitleText => Colors.CyrodorBlueColor;
            public Color BoldAttributedText => Colors.GrayDark;
            public Color BoldText => Colors.GrayDark;
            public Color LinkStyleText => Colors.CyrodorBlueColor;
            public Color DefaultText => Colors.GrayDark;
        }
    }
}
