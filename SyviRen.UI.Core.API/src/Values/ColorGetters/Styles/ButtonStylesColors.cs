/*
 * Provides per-brand colours for each button style the interface lists, mostly as a Normal and a
 * Pressed pair: coloured-border, dark-background, default, gradient, header, important and
 * white-background buttons. GetInstance chooses the palette from AppType.Brand on the first call
 * and caches it, so all buttons in a run share one brand's values. Both private classes implement
 * the full IButtonStylesColors, so a new member on that interface has to be added to each of them.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Styles
{
    public static class ButtonStylesColors
    {
       
        /// <summary>
        /// Null until GetInstance first runs; after that it is never reassigned.
        /// </summary>
        private static IButtonStylesColors _instance = null;

        /// <summary>
        /// Lazily creates the palette. The brand is read only on the call that finds the field
        /// null.
        /// </summary>
        public static IButtonStylesColors GetInstance()
        {
            if (_instance == null)
            {
                // Only SELLEZO selects SellezoColors; every other brand value gets SkColors.
                if(AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO)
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
        /// Most entries match SellezoColors. They differ only in the coloured-border colours and the
        /// header text colours.
        /// </summary>
        private class SkColors : IButtonStylesColors
        {
            /// <summary>
            /// Orange border with GrayMid text, against SELLEZO's red border with white text.
            /// </summary>
            public Color ColoredBorderBorder => Colors.OrangeColor;
            public Color ColoredBorderTextNormal => Colors.GrayMid;
            public Color ColoredBorderTextPressed => Colors.GrayMidPressedColor;
            /// <summary>
            /// The dark-background, default and white-background styles start transparent and
            /// switch to WhitePressedColor when pressed, identically in both palettes.
            /// </summary>
            public Color DarkBackgroundBackgroundNormal => Color.TRANSPARENT;
            public Color DarkBackgroundBackgroundPressed => Colors.WhitePressedColor;
            public Color DarkBackgroundBorder => Colors.WhiteColor;
            public Color DarkBackgroundTextNormal => Colors.WhiteColor;
            public Color DarkBackgroundTextPressed => Colors.WhitePressedColor;
            public Color DefaultBackgroundNormal => Color.TRANSPARENT;
            public Color DefaultBackgroundPressed => Colors.WhitePressedColor;
            public Color DefaultTextNormal => Colors.GrayDark;
            public Color DefaultTextPressed => Colors.GrayDarker;
            public Color GradientBackgroundBorder => Color.TRANSPARENT;
            /// <summary>
            /// Both palettes return DefaultGradient.BASIC_GRADIENT, so any brand difference in
            /// gradient buttons has to come from that value itself, not from this class.
            /// </summary>
            public GradientInfo GradientBackgroundGradient => DefaultGradient.BASIC_GRADIENT;
            public Color GradientBackgroundTextNormal => Colors.WhiteColor;
            public Color GradientBackgroundTextPressed => Colors.WhitePressedColor;
            /// <summary>
            /// Header text uses the orange accent, with OrangePressedColor as its pressed shade.
            /// </summary>
            public Color HeaderTextNormal => Colors.OrangeColor;
            public Color HeaderTextPressed => Colors.OrangePressedColor;
            /// <summary>
            /// Important buttons keep the CyrodorBlue fill and white text in both palettes.
            /// </summary>
            public Color ImportantBackgroundNormal => Colors.CyrodorBlueColor;
            public Color ImportantBackgroundPressed => Colors.CyrodorBluePressColor;
            public Color ImportantTextNormal => Colors.WhiteColor;
            public Color ImportantTextPressed => Colors.WhitePressedColor;
            public Color WhiteBackgroundBackgroundNormal => Color.TRANSPARENT;
            public Color WhiteBackgroundBackgroundPressed => Colors.WhitePressedColor;
            /// <summary>
            /// The white-background style uses GrayDark for border and text, and the text darkens
            /// to GrayDarker on press.
            /// </summary>
            public Color WhiteBackgroundBorder => Colors.GrayDark;
            public Color WhiteBackgroundTextNormal => Colors.GrayDark;
            public Color WhiteBackgroundTextPressed => Colors.GrayDarker;
        }

        private class SellezoColors : IButtonStylesColors
        {
            public Color ColoredBorderBorder => Colors.RedColor;
            /// <summary>
            /// White text on the coloured-border style. Its pressed shade is WhitePressedColor, as
            /// in the dark-background style.
            /// </summary>
            public Color ColoredBorderTextNormal => Colors.WhiteColor;
            public Color ColoredBorderTextPressed => Colors.WhitePressedColor;
            public Color DarkBackgroundBackgroundNormal => Color.TRANSPARENT;
            public Color DarkBackgroundBackgroundPressed => Colors.WhitePressedColor;
            public Color DarkBackgroundBorder => Colors.WhiteColor;
            public Color DarkBackgroundTextNormal => Colors.WhiteColor;
            public Color DarkBackgroundTextPressed => Colors.WhitePressedColor;
            public Color DefaultBackgroundNormal => Color.TRANSPARENT;
            public Color DefaultBackgroundPressed => Colors.WhitePressedColor;
            public Color DefaultTextNormal => Colors.GrayDark;
            public Color DefaultTextPressed => Colors.GrayDarker;
            public Color GradientBackgroundBorder => Color.TRANSPARENT;
            public GradientInfo GradientBackgroundGradient => DefaultGradient.BASIC_GRADIENT;
            public Color GradientBackgroundTextNormal => Colors.WhiteColor;
            public Color GradientBackgroundTextPressed => Colors.WhitePressedColor;
            public Color HeaderTextNormal => Colors.RedColor;
            /// <summary>
            /// SELLEZO's header pressed shade is PinkLightPressedColor rather than a pressed
            /// variant named after RedColor.
            /// </summary>
            public Color HeaderTextPressed => Colors.PinkLightPressedColor;
            public Color ImportantBackgroundNormal => Colors.CyrodorBlueColor;
            public Color ImportantBackgroundPressed => Colors.CyrodorBluePressColor;
            public Color ImportantTextNormal => Colors.WhiteColor;
            public Color ImportantTextPressed => Colors.WhitePressedColor;
            public Color WhiteBackgroundBackgroundNormal => Color.TRANSPARENT;
            public Color WhiteBackgroundBackgroundPressed => Colors.WhitePressedColor;
            public Color WhiteBackgroundBorder => Colors.GrayDark;
            public Color WhiteBackgroundTextNormal => Colors.GrayDark;
            public Color WhiteBackgroundTextPressed => Colors.GrayDarker;
        }
    }
}
