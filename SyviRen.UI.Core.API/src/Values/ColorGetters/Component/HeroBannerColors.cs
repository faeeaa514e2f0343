/*
 * Gives the hero banner's pager indicator colours through a palette that is selected by brand,
 * created once and cached. Both palettes hold identical values, so the brand choice changes only
 * which class is instantiated, not what is drawn.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters.Component
{
    using Cyrodor.UI.Core.API.Graphic;

    public static class HeroBannerColors
    {
        private static IHeroBannerColors _instance;

        public static IHeroBannerColors GetInstance()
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
            IHeroBannerColors
        {

            /// <summary>
            /// Border and selected fill are the same white, while the unselected fill is
            /// transparent. An unselected indicator therefore shows as a white outline and the
            /// selected one as a filled white shape.
            /// </summary>
            public Color PagerIndicatorBorder => Colors.WhiteColor;

            public Color PagerIndicatorSelectedBackground => Colors.WhiteColor;

            public Color PagerIndicatorUnselectedBackground => Color.TRANSPARENT;
        }

		private class SellezoColors :
          IHeroBannerColors
        {
            public Color PagerIndicatorBorder => Colors.WhiteColor;

            public Color PagerIndicatorSelectedBackground => Colors.WhiteColor;

            public Color PagerIndicatorUnselectedBackground => Color.TRANSPARENT;
        }
    }
}
