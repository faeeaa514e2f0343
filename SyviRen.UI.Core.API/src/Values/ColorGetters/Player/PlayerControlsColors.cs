/*
 * Supplies the colours for the player's control bar: background, buffering loader, cast button,
 * time labels and the three seek-bar parts. GetInstance builds the palette lazily from
 * AppType.Brand on first use and returns the same object afterwards. Callers only see
 * IPlayerControlsColors, because both palette classes are private.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Player
{
    public static class PlayerControlsColors
    {
        /// <summary>
        /// Stays null until the first GetInstance call, which fixes the brand choice for the
        /// process.
        /// </summary>
        private static IPlayerControlsColors _instance = null;
        public static IPlayerControlsColors GetInstance()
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
        /// Differs from SellezoColors only in SeekMin, the filled part of the seek bar, which uses the
        /// brand accent colour.
        /// </summary>
        private class SkColors : IPlayerControlsColors
        {
            public Color Background => Colors.PlayerControlsBackgroundColor;
            /// <summary>
            /// Here the white comes from Color.WHITE, while the text labels use Colors.WhiteColor.
            /// The two are separate members, so changing one does not affect the other.
            /// </summary>
            public Color BufferingLoader => Color.WHITE;
            public Color ChromecastButtonBackground => Color.TRANSPARENT;
            public Color ChromecastButtonTint => Colors.WhiteColor;
            public Color CurrentTimeText => Colors.WhiteColor;
            public Color SeekBuffering => Colors.GrayHintColor;
            public Color SeekMax => Colors.GrayDark;
            public Color SeekMin => Colors.OrangeColor;
            public Color TimeSeparatorText => Colors.WhiteColor;
            public Color TotalTimeText => Colors.WhiteColor;
        }

        private class SellezoColors : IPlayerControlsColors
        {
            public Color Background => Colors.PlayerControlsBackgroundColor;
            public Color BufferingLoader => Color.WHITE;
            public Color ChromecastButtonBackground => Color.TRANSPARENT;
            public Color ChromecastButtonTint => Colors.WhiteColor;
            public Color CurrentTimeText => Colors.WhiteColor;
            public Color SeekBuffering => Colors.GrayHintColor;
            public Color SeekMax => Colors.GrayDark;
            /// <summary>
            /// SELLEZO's filled seek-bar portion. The other two seek parts match SkColors.
            /// </summary>
            public Color SeekMin => Colors.RedColor;
            public Color TimeSeparatorText => Colors.WhiteColor;
            public Color TotalTimeText => Colors.WhiteColor;
        }
    }
}
