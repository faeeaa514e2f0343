/*
 * Gives brand-specific colours for loading indicators in four looks: default, gray on transparent,
 * gray on white and white on black. Each look has a background plus a loader or text colour. The
 * palette is built on the first GetInstance call from AppType.Brand and cached.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Styles
{
    public static class LoadingStylesColors
    {
        
        private static ILoadingStylesColors _instance = null;
        public static ILoadingStylesColors GetInstance()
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

        private class SkColors : ILoadingStylesColors
        {
            /// <summary>
            /// SkColors shows a GrayDark loader on white. SellezoColors swaps the two, giving a
            /// white loader on GrayDark.
            /// </summary>
            public Color DefaultBackground => Colors.WhiteColor;
            public Color DefaultLoader => Colors.GrayDark;
            public Color GrayOnTransparentBackground => Color.TRANSPARENT;
            public Color GrayOnTransparentText => Colors.GrayDark;
            /// <summary>
            /// White channels with an explicit alpha argument of 130, the same in both palettes.
            /// </summary>
            public Color GrayOnWhiteBackground => Color.FromRGBA(255, 255, 255, 130);
            public Color GrayOnWhiteText => Colors.GrayDark;
            /// <summary>
            /// Copies the red, green and blue channels of Colors.Black and replaces only the alpha
            /// with 120, so this backdrop follows any change to Colors.Black.
            /// </summary>
            public Color WhiteOnBlackBackground => Color.FromRGBA(Colors.Black.Red, Colors.Black.Green, Colors.Black.Blue, 120);
            public Color WhiteOnBlackText => Color.WHITE;
        }

        private class SellezoColors : ILoadingStylesColors
        {
            public Color DefaultBackground => Colors.GrayDark;
            public Color DefaultLoader => Colors.WhiteColor;
            public Color GrayOnTransparentBackground => Color.TRANSPARENT;
            public Color GrayOnTransparentText => Colors.GrayDark;
            public Color GrayOnWhiteBackground => Color.FromRGBA(255, 255, 255, 130);
            public Color GrayOnWhiteText => Colors.GrayDark;
            public Color WhiteOnBlackBackground => Color.FromRGBA(Colors.Black.Red, Colors.Black.Green, Colors.Black.Blue, 120);
            public Color WhiteOnBlackText => Color.WHITE;
        }
    }
}
