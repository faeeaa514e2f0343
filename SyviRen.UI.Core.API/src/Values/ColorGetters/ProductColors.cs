/*
 * Hands out one brand-specific IProductColors set for product visuals, chosen lazily by
 * GetInstance from AppType.Brand and cached in a static field. Each nested set exposes four plain
 * colours as expression-bodied properties and a list of three two-colour diagonal gradients built
 * once when the set is constructed. Callers read only through the interface, because both sets are
 * private nested classes.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    using System.Collections.Generic;
    using Communication.Galaxie;
    using Cyrodor.UI.Core.API.Graphic;

    public static class ProductColors
    {
        /// <summary>
        /// Stays null until the first GetInstance call and is never cleared afterwards, so a brand
        /// value that changes later does not switch the set.
        /// </summary>
        private static IProductColors _instance;

        /// <summary>
        /// The first call picks the set from the brand, and later calls return the cached one. Any
        /// non-Sellezo brand gets the Sk set.
        /// </summary>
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
        /// This differs from the Sellezo set only in SubtitleText. The gradient lists are the same.
        /// </summary>
        private class SkColors : IProductColors
        {
            /// <summary>
            /// Expression-bodied, so every read goes back to the Colors member rather than keeping
            /// a value captured at construction.
            /// </summary>
            public Color InsideContainerBackground => Colors.WhiteColor;
            public Color PriceText => Colors.Black;
            public Color SubtitleText => Colors.GrayMid;
            public Color TitleText => Colors.WhiteColor;

            /// <summary>
            /// Unlike the colour properties, this get-only auto-property is initialised once per
            /// instance, so with the cached instance every caller receives the same List object,
            /// and a change made through it is visible to all later readers.
            /// </summary>
            public List<GradientInfo> BackgroundGradients { get; } =
                new List<GradientInfo>
                {
                    new GradientInfo
                    {
                        // Each of the three entries holds two colours parsed from hex strings and
                        // is drawn along the TopLeftBottomRight orientation.
                        ColorList = new List<Color>
                        {
                            Color.FromHex("FFA43A"),
                            Color.FromHex("F04F81")
                        },
                        Orientation = GradientOrientation.TopLeftBottomRight
                    },
                    new GradientInfo
                    {
                        ColorList = new List<Color>
                        {
                            Color.FromHex("F4507E"),
                            Color.FromHex("7038E7")
                        },
                        Orientation = GradientOrientation.TopLeftBottomRight
                    },
                    new GradientInfo
                    {
                        ColorList = new List<Color>
                        {
                            Color.FromHex("B945AC"),
                            Color.FromHex("4A13BD")
                        },
                        Orientation = GradientOrientation.TopLeftBottomRight
                    }
                };
        }

        private class SellezoColors : IProductColors
        {
            public Color InsideContainerBackground => Colors.WhiteColor;
            public Color PriceText => Colors.Black;
            public Color SubtitleText => Colors.GrayDark;
            public Color TitleText => Colors.WhiteColor;

            /// <summary>
            /// Built with the same three gradients as the Sk set, but as a separate List, so the
            /// two sets never share one object.
            /// </summary>
            public List<GradientInfo> BackgroundGradients { get; } =
                new List<GradientInfo>
                {
                    new GradientInfo
                    {
                        ColorList = new List<Color>
                        {
                            Color.FromHex("FFA43A"),
                            Color.FromHex("F04F81")
                        },
                        Orientation = GradientOrientation.TopLeftBottomRight
                    },
                    new GradientInfo
                    {
                        ColorList = new List<Color>
                        {
                            Color.FromHex("F4507E"),
                            Color.FromHex("7038E7")
                        },
                        Orientation = GradientOrientation.TopLeftBottomRight
                    },
                    new GradientInfo
                    {
                        ColorList = new List<Color>
                        {
                            Color.FromHex("B945AC"),
                            Color.FromHex("4A13BD")
                        },
                        Orientation = GradientOrientation.TopLeftBottomRight
                    }
                };
        }
    }
}
