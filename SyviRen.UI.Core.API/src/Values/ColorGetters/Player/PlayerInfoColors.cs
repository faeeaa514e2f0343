/*
 * Gives the player info panel its background plus one colour for each label and value text. One of
 * two brand palettes is chosen on the first call, and the chosen object is cached. Both palettes
 * keep a white background. Every text except the author uses a single gray per palette, GrayMid
 * for Sk and GrayDark for Sellezo, so only the author text stands out.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters.Player
{
    using Cyrodor.UI.Core.API.Graphic;

    public static class PlayerInfoColors
    {
        private static IPlayerInfoColors _instance;

        public static IPlayerInfoColors GetInstance()
        {
            if (_instance == null)
            {
                // Only CyrodorMusicChoice gets the Sellezo palette; every other brand value falls
                // through to Sk.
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
            IPlayerInfoColors
        {
            /// <summary>
            /// Author text is the one accent colour in this palette, a light orange; Sellezo uses
            /// PinkLightPressedColor for the same role.
            /// </summary>
            public Color AuthorText => Colors.OrangeLightColor;

            /// <summary>
            /// Labels and their values share a colour. For example, DurationLabelText and
            /// DurationText render the same and are told apart only by their content.
            /// </summary>
            public Color Background => Colors.WhiteColor;

            public Color DurationLabelText => Colors.GrayMid;

            public Color DurationText => Colors.GrayMid;

            public Color GenreLabelText => Colors.GrayMid;

            public Color GenreText => Colors.GrayMid;

            public Color InTheStyleOfText => Colors.GrayMid;

            public Color KeyLabelText => Colors.GrayMid;

            public Color KeyText => Colors.GrayMid;

            public Color TitleText => Colors.GrayMid;

            public Color YearLabelText => Colors.GrayMid;

            public Color YearText => Colors.GrayMid;
        }

		private class SellezoColors :
           IPlayerInfoColors
        {
            public Color AuthorText => Colors.PinkLightPressedColor;

            public Color Background => Colors.WhiteColor;

            public Color DurationLabelText => Colors.GrayDark;

            public Color DurationText => Colors.GrayDark;

            public Color GenreLabelText => Colors.GrayDark;

            public Color GenreText => Colors.GrayDark;

            public Color InTheStyleOfText => Colors.GrayDark;

            public Color KeyLabelText => Colors.GrayDark;

            public Color KeyText => Colors.GrayDark;

            public Color TitleText => Colors.GrayDark;

            public Color YearLabelText => Colors.GrayDark;

            public Color YearText => Colors.GrayDark;
        }
    }
}
