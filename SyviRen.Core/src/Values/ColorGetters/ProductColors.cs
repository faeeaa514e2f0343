/*
 * Supplies the product cards' background gradients and text colors, choosing the brand's set on
 * the first GetInstance call and caching it. Unlike the expression-bodied colors,
 * BackgroundGradients is an auto-property with an initializer, so its list and the GradientInfo
 * objects in it are built once, when the chosen class is instantiated. Because GetInstance keeps
 * that one instance, every caller receives the same List, and a change made by one caller is seen
 * by all later readers. The two brands differ only in SubtitleText.
 */
using Communication.Galaxie;
using SyviRen.Core.Settings;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public static class ProductColors
    {
        private static IProductColors _instance;

        public static IProductColors GetInstance()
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

        /// <summary>
        /// Built only if the running brand is not Sellezo; otherwise SellezoColors' identical list
        /// is used.
        /// </summary>
        private class SkColors : IProductColors
        {
            //Produto yellow: ffa43a, f04f81
            //Produto pink: f4507e, 7038e7
            //Produto purple: b945ac, 4a13bd
            public List<GradientInfo> BackgroundGradients { get; } = new()
            {
                new GradientInfo
                {
                    // The three entries follow the three comment lines above in order, each
                    // listing that line's two hex values in reverse. All three use the same
                    // TopLeftBottomRight orientation, so only the colors tell them apart.
                    ColorList = new List<Color>
                    {
                        Color.FromHex("F04F81"),
                        Color.FromHex("FFA43A"),
                    },
                    Orientation = GradientOrientation.TopLeftBottomRight
                },
                new GradientInfo
                {
                    ColorList = new List<Color>
                    {
                        Color.FromHex("7038E7"),
                        Color.FromHex("F4507E"),
                    },
                    Orientation = GradientOrientation.TopLeftBottomRight
                },
                new GradientInfo
                {
                    ColorList = new List<Color>
                    {
                        Color.FromHex("4A13BD"),
                        Color.FromHex("B945AC"),
                    },
                    Orientation = GradientOrientation.TopLeftBottomRight
                },
            };
            
            /// <summary>
            /// TitleText is white while InsideContainerBackground is also white, so the title is
            /// presumably not drawn inside that container; check the view before making either
            /// color darker or lighter.
            /// </summary>
            public Color InsideContainerBackground => Colors.WhiteColor;
            
            public Color PriceText => Colors.Black;
            
            public Color SubtitleText => Colors.GrayMid;
            
            public Color TitleText => Colors.WhiteColor;
        }
        
        /// <summary>
        /// Holds its own copy of the gradient list, identical in content to SkColors', so editing
        /// one brand's gradients leaves the other untouched.
        /// </summary>
        private class SellezoColors : IProductColors
        {
            //Produto yellow: ffa43a, f04f81
            //Produto pink: f4507e, 7038e7
            //Produto purple: b945ac, 4a13bd
            public List<GradientInfo> BackgroundGradients { get; } = new()
            {
                new GradientInfo
                {
                    // Same three two-color gradients as in SkColors, in the same order and
                    // orientation.
                    ColorList = new List<Color>
                    {
                        Color.FromHex("F04F81"),
                        Color.FromHex("FFA43A"),
                    },
                    Orientation = GradientOrientation.TopLeftBottomRight
                },
                new GradientInfo
                {
                    ColorList = new List<Color>
                    {
                        Color.FromHex("7038E7"),
                        Color.FromHex("F4507E"),
                    },
                    Orientation = GradientOrientation.TopLeftBottomRight
                },
                new GradientInfo
                {
                    ColorList = new List<Color>
                    {
                        Color.FromHex("4A13BD"),
                        Color.FromHex("B945AC"),
                    },
                    Orientation = GradientOrientation.TopLeftBottomRight
                },
            };
            
            public Color InsideContainerBackground => Colors.WhiteColor;
            
            public Color PriceText => Colors.Black;
            
            /// <summary>
            /// The only property that differs between the two brands: GrayDark here, GrayMid in
            /// SkColors.
            /// </summary>
            public Color SubtitleText => Colors.GrayDark;
            
            public Color TitleText => Colors.WhiteColor;
        }
    }
}
