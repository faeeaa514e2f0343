/*
 * Supplies the color set for karaoke song cells by choosing one of two palettes by app brand on
 * the first GetInstance call and returning that cached object afterwards. Both palettes implement
 * IKaraokeSongCellColors and map each property to a shared Colors value, with separate dark and
 * light theme entries for text and backgrounds.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Values.ColorGetters.Cells
{
    public static class KaraokeSongCellColors
    {
        private static IKaraokeSongCellColors _instance;

        public static IKaraokeSongCellColors GetInstance()
        {
            // The brand is read only while _instance is null, so a brand change after the first
            // call does not switch palettes.
            if (_instance == null)
            {
                // Only Sellezo gets its own palette; every other brand, including ones added later,
                // falls back to SkColors.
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

        /// <summary>
        /// Every dark and light pair here resolves to the same color, so theme switching leaves
        /// these cells unchanged; orange is the toast accent and the album border is transparent.
        /// </summary>
        private class SkColors : IKaraokeSongCellColors
        {
            public Cyrodor.UI.Core.API.Graphic.Color AlbumCoverBackground => Colors.ImageLoadingColor;
            public Cyrodor.UI.Core.API.Graphic.Color AlbumCoverBorder => Cyrodor.UI.Core.API.Graphic.Color.TRANSPARENT;
            public Cyrodor.UI.Core.API.Graphic.Color ArtistNameThemeDarkText => Colors.GrayMid;
            public Cyrodor.UI.Core.API.Graphic.Color ArtistNameThemeLightText => Colors.GrayMid;
            public Cyrodor.UI.Core.API.Graphic.Color FeedbackToastBackground => Colors.OrangeColor;
            public Cyrodor.UI.Core.API.Graphic.Color FeedbackToastText => Colors.WhiteColor;
            public Cyrodor.UI.Core.API.Graphic.Color InStyleOfThemeDarkText => Colors.WhiteColor;
            public Cyrodor.UI.Core.API.Graphic.Color InStyleOfThemeLightText => Colors.WhiteColor;
            public Cyrodor.UI.Core.API.Graphic.Color SelectedSongThemeDarkBackground => Colors.WhiteDarkerColor;
            public Cyrodor.UI.Core.API.Graphic.Color SelectedSongThemeLightBackground => Colors.WhiteDarkerColor;
            public Cyrodor.UI.Core.API.Graphic.Color SongNameThemeDarkText => Colors.GrayMid;
            public Cyrodor.UI.Core.API.Graphic.Color SongNameThemeLightText => Colors.GrayMid;
            public Cyrodor.UI.Core.API.Graphic.Color UnselectedSongThemeDarkBackground => Colors.WhiteColor;
            public Cyrodor.UI.Core.API.Graphic.Color UnselectedSongThemeLightBackground => Colors.WhiteColor;
        }

        /// <summary>
        /// Unlike SkColors, the themes differ: dark uses a Black unselected and GrayDark selected
        /// background with white song names, while light uses white backgrounds with GrayDark text;
        /// red marks artist names and the toast, and the album border is white.
        /// </summary>
        private class SellezoColors : IKaraokeSongCellColors
        {
            /// <summary>
            /// Four entries match SkColors: album cover background, toast text, dark in-style-of
            /// text and light unselected background.
            /// </summary>
            public Cyrodor.UI.Core.API.Graphic.Color AlbumCoverBackground => Colors.ImageLoadingColor;
            public Cyrodor.UI.Core.API.Graphic.Color AlbumCoverBorder => Colors.WhiteColor;
            public Cyrodor.UI.Core.API.Graphic.Color ArtistNameThemeDarkText => Colors.RedLightColor;
            public Cyrodor.UI.Core.API.Graphic.Color ArtistNameThemeLightText => Colors.RedColor;
            public Cyrodor.UI.Core.API.Graphic.Color FeedbackToastBackground => Colors.RedColor;
            public Cyrodor.UI.Core.API.Graphic.Color FeedbackToastText => Colors.WhiteColor;
            public Cyrodor.UI.Core.API.Graphic.Color InStyleOfThemeDarkText => Colors.WhiteColor;
            public Cyrodor.UI.Core.API.Graphic.Color InStyleOfThemeLightText => Colors.GrayDark;
            public Cyrodor.UI.Core.API.Graphic.Color SelectedSongThemeDarkBackground => Colors.GrayDark;
            public Cyrodor.UI.Core.API.Graphic.Color SelectedSongThemeLightBackground => Colors.WhiteColor;
            public Cyrodor.UI.Core.API.Graphic.Color SongNameThemeDarkText => Colors.WhiteColor;
            public Cyrodor.UI.Core.API.Graphic.Color SongNameThemeLightText => Colors.GrayDark;
            public Cyrodor.UI.Core.API.Graphic.Color UnselectedSongThemeDarkBackground => Colors.Black;
            public Cyrodor.UI.Core.API.Graphic.Color UnselectedSongThemeLightBackground => Colors.WhiteColor;
        }
    }
}
