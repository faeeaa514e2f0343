/*
 * Gives callers one cached set of button colours for each named button style, split into border,
 * background, text and gradient entries with normal and pressed variants. GetInstance reads
 * AppType.Brand only while the cached field is still null. It then stores either the SELLEZO
 * palette or the fallback palette, and returns that same object on every later call. Both palettes
 * are private nested classes made only of expression-bodied getters over shared colour constants.
 * Callers can reach them only through the IButtonStylesColors interface.
 */
using Cyrodor.UI.Core.API.Graphic;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Values.ColorGetters.Styles
{
    /// <summary>
    /// Supplies the colours for each named button style, chosen once by brand and cached.
    /// </summary>
    public static class ButtonStylesColors
    {
        /// <summary>
        /// Stays null until the first GetInstance call. No code here resets it, so the chosen
        /// palette lasts for the life of the process.
        /// </summary>
        private static IButtonStylesColors _instance;

        /// <summary>
        /// First call decides the brand palette; later calls return the cached object even if the
        /// brand value changes later.
        /// </summary>
        public static IButtonStylesColors GetInstance()
        {
            // This null test is the only gate. Once a palette is stored, the brand comparison
            // below never runs again.
            if (_instance == null)
            {
                // Only an exact match on SELLEZO picks the red palette. Every other brand value
                // falls through to SkColors.
                if (AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO)
                {
                    _instance = new SellezoColors();
                }
                else
                {
                    _instance = new SkColors();
                }
            }

            // Both branches assign a new palette, so the value returned here is never null.
            return _instance;
        }

        /// <summary>
        /// The fallback palette uses orange as its accent for the coloured-border and header
        /// styles. Each getter re-evaluates its Colors member on every read instead of storing a
        /// value in the object.
        /// </summary>
        private class SkColors : IButtonStylesColors
        {
            /// <summary>
            /// A coloured-border button gets an orange outline but mid-gray text, so the accent
            /// colour shows only on the border.
            /// </summary>
            public Color ColoredBorderBorder => Colors.OrangeColor;
            public Color ColoredBorderTextNormal => Colors.GrayMid;
            public Color ColoredBorderTextPressed => Colors.GrayMidPressedColor;
            /// <summary>
            /// A transparent normal background with a pressed tint means these buttons only show a
            /// fill while pressed.
            /// </summary>
            public Color DarkBackgroundBackgroundNormal => Color.TRANSPARENT;
            public Color DarkBackgroundBackgroundPressed => Colors.WhitePressedColor;
            /// <summary>
            /// The dark-background style pairs a white border and white text with a transparent
            /// fill, which assumes the surface behind the button is dark.
            /// </summary>
            public Color DarkBackgroundBorder => Colors.WhiteColor;
            public Color DarkBackgroundTextNormal => Colors.WhiteColor;
            public Color DarkBackgroundTextPressed => Colors.WhitePressedColor;
            public Color DefaultBackgroundNormal => Color.TRANSPARENT;
            public Color DefaultBackgroundPressed => Colors.WhitePressedColor;
            public Color DefaultTextNormal => Colors.GrayDark;
            public Color DefaultTextPressed => Colors.GrayDarker;
            /// <summary>
            /// Destructive text keeps the same warning red when pressed; only the background tint
            /// gives press feedback.
            /// </summary>
            public Color DestructiveBackgroundNormal => Color.TRANSPARENT;
            public Color DestructiveBackgroundPressed => Colors.WhitePressedColor;
            public Color DestructiveBorder => Colors.RedWarning;
            public Color DestructiveTextNormal => Colors.RedWarning;
            public Color DestructiveTextPressed => Colors.RedWarning;
            /// <summary>
            /// A transparent border leaves the gradient fill to mark the button's edge.
            /// </summary>
            public Color GradientBackgroundBorder => Color.TRANSPARENT;
            /// <summary>
            /// Both brands share the same gradient and important-button blue, so only the border,
            /// header and coloured-border entries differ.
            /// </summary>
            public GradientInfo GradientBackgroundGradient => DefaultGradient.BASIC_GRADIENT;
            public Color GradientBackgroundTextNormal => Colors.WhiteColor;
            public Color GradientBackgroundTextPressed => Colors.WhitePressedColor;
            /// <summary>
            /// Header buttons have no background or border entries, only text colours, so the
            /// orange text is their whole visual accent.
            /// </summary>
            public Color HeaderTextNormal => Colors.OrangeColor;
            public Color HeaderTextPressed => Colors.OrangePressedColor;
            /// <summary>
            /// The important style is the only one with an opaque normal background, giving it a
            /// solid blue fill even when it is not pressed.
            /// </summary>
            public Color ImportantBackgroundNormal => Colors.CyrodorBlueColor;
            public Color ImportantBackgroundPressed => Colors.CyrodorBluePressColor;
            public Color ImportantTextNormal => Colors.WhiteColor;
            public Color ImportantTextPressed => Colors.WhitePressedColor;
            public Color WhiteBackgroundBackgroundNormal => Color.TRANSPARENT;
            public Color WhiteBackgroundBackgroundPressed => Colors.WhitePressedColor;
            /// <summary>
            /// On a white-background button, the border and normal text share GrayDark. Pressing
            /// darkens only the text, to GrayDarker.
            /// </summary>
            public Color WhiteBackgroundBorder => Colors.GrayDark;
            public Color WhiteBackgroundTextNormal => Colors.GrayDark;
            public Color WhiteBackgroundTextPressed => Colors.GrayDarker;
        }

        /// <summary>
        /// This palette returns the same constants as SkColors for every entry except the three
        /// ColoredBorder entries and the two HeaderText entries, which use red, white and pink
        /// tones.
        /// </summary>
        private class SellezoColors : IButtonStylesColors
        {
            /// <summary>
            /// The outline switches from orange to red, and the text on lines below switches from
            /// mid-gray to white. This pair expects a darker surface behind coloured-border
            /// buttons.
            /// </summary>
            public Color ColoredBorderBorder => Colors.RedColor;
            /// <summary>
            /// White text here, against mid-gray in the other palette, means the same
            /// coloured-border button may be unreadable if placed on a light surface under this
            /// brand.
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
            public Color DestructiveBackgroundNormal => Color.TRANSPARENT;
            public Color DestructiveBackgroundPressed => Colors.WhitePressedColor;
            public Color DestructiveBorder => Colors.RedWarning;
            public Color DestructiveTextNormal => Colors.RedWarning;
            public Color DestructiveTextPressed => Colors.RedWarning;
            public Color GradientBackgroundBorder => Color.TRANSPARENT;
            public GradientInfo GradientBackgroundGradient => DefaultGradient.BASIC_GRADIENT;
            public Color GradientBackgroundTextNormal => Colors.WhiteColor;
            public Color GradientBackgroundTextPressed => Colors.WhitePressedColor;
            public Color HeaderTextNormal => Colors.RedColor;
            /// <summary>
            /// The pressed header colour is a pink tone rather than a darker red, unlike the orange
            /// palette's pressed orange.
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
