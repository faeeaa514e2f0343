/*
 * Supplies the colors and loading style for the view listing all artists from a search, picking
 * the brand's set once in GetInstance and caching it. Only QueryText differs between the brands;
 * every other property, including the white backgrounds and the gray loader, is identical in both
 * classes.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public static class SearchViewAllArtistsColors
    {
        private static ISearchViewAllArtistsColors _instance;

        public static ISearchViewAllArtistsColors GetInstance()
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

        private class SkColors : ISearchViewAllArtistsColors
        {
            /// <summary>
            /// Background uses the library's Color.WHITE while ListBackground uses the palette's
            /// Colors.WhiteColor, so the two match only while the palette value does.
            /// </summary>
            public Color Background => Color.WHITE;

            public Color HeaderBackground => Colors.WhiteHeaderColor;
            public Color HeaderText => Colors.GrayDark;

            public Color ListBackground => Colors.WhiteColor;
            public Color ListSeparator => Colors.GrayLightSeparator;

            /// <summary>
            /// Even Sellezo uses the gray loader here, because this view keeps a white background
            /// for both brands.
            /// </summary>
            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;

            public Color QueryText => Colors.OrangeColor;
        }

        private class SellezoColors : ISearchViewAllArtistsColors
        {
            public Color Background => Color.WHITE;

            public Color HeaderBackground => Colors.WhiteHeaderColor;
            public Color HeaderText => Colors.GrayDark;

            public Color ListBackground => Colors.WhiteColor;
            public Color ListSeparator => Colors.GrayLightSeparator;

            public LoadingBehaviourStyle LoadingStyle => Values.LoadingStyle.GrayLoaderOnWhiteBackground;

            /// <summary>
            /// The only brand difference in this view: Sellezo shows the query in RedColor,
            /// SkColors in OrangeColor.
            /// </summary>
            public Color QueryText => Colors.RedColor;
        }
    }
}
