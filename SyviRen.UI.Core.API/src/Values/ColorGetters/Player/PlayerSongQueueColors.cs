/*
 * Supplies the player song queue's colours for its buttons, container, controls and info strips,
 * and list. They come through a brand palette created on first use and reused after. The two
 * palettes differ only in ContainerBackground, ListBackground and ListSeparator; the buttons,
 * controls and info areas look the same for every brand.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters.Player
{
    using Cyrodor.UI.Core.API.Graphic;

    public static class PlayerSongQueueColors
    {
        private static IPlayerSongQueueColors _instance;

        public static IPlayerSongQueueColors GetInstance()
        {
            if (_instance == null)
            {
                // Any brand other than CyrodorMusicChoice gets the Sk palette.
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
            IPlayerSongQueueColors
        {
            /// <summary>
            /// Buttons have no background or border in either state, so the pressed state shows
            /// only as the change from WhiteColor to WhitePressedColor text.
            /// </summary>
            public Color ButtonBackgroundNormal => Color.TRANSPARENT;

            public Color ButtonBackgroundPressed => Color.TRANSPARENT;

            public Color ButtonBorder => Color.TRANSPARENT;

            public Color ButtonTextNormal => Colors.WhiteColor;

            public Color ButtonTextPressed => Colors.WhitePressedColor;

            public Color ContainerBackground => Colors.WhiteColor;

            public Color ControlsContainerBackground => Colors.GrayDarker;

            public Color InfoContainerBackground => Colors.GrayDarker;

            /// <summary>
            /// InfoTextAttributed swaps white for GrayLight; it is the only info strip text colour
            /// that is not white.
            /// </summary>
            public Color InfoText => Colors.WhiteColor;

            public Color InfoTextAttributed => Colors.GrayLight;

            public Color ListBackground => Colors.WhiteColor;

            /// <summary>
            /// The separator goes with the list background: GrayLightSeparator on Sk's white list,
            /// GrayDarkSeparator on Sellezo's black one.
            /// </summary>
            public Color ListSeparator => Colors.GrayLightSeparator;
        }

		private class SellezoColors :
            IPlayerSongQueueColors
        {
            public Color ButtonBackgroundNormal => Color.TRANSPARENT;

            public Color ButtonBackgroundPressed => Color.TRANSPARENT;

            public Color ButtonBorder => Color.TRANSPARENT;

            public Color ButtonTextNormal => Colors.WhiteColor;

            public Color ButtonTextPressed => Colors.WhitePressedColor;

            public Color ContainerBackground => Colors.Black;

            public Color ControlsContainerBackground => Colors.GrayDarker;

            public Color InfoContainerBackground => Colors.GrayDarker;

            public Color InfoText => Colors.WhiteColor;

            public Color InfoTextAttributed => Colors.GrayLight;

            public Color ListBackground => Colors.Black;

            public Color ListSeparator => Colors.GrayDarkSeparator;
        }
    }
}
