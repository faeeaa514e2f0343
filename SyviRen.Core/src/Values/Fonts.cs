/*
 * Defines twelve base fonts, six weights in upright and italic form, each made at size 18, which
 * the style classes resize with WithSize. A static constructor picks the source once, by brand:
 * the SELLEZO brand uses system fonts, and every other brand registers font files under the
 * CoreConstants.SK_FONT family and then makes the fonts from it. Because the constructor runs at
 * the first use of any member, AppType.Brand must already hold its final value before any style
 * that reads Fonts is built; a later change of brand does not change these fonts.
 */
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Graphic;
using SyviRen.Core.Constants;
using SyviRen.Core.Settings;

namespace SyviRen.Core.Values
{
    public class Fonts
    {

        /// <summary>
        /// Upright weights; set only in the static constructor, and both of its branches assign
        /// each one.
        /// </summary>
        public static readonly Font BLACK;
        public static readonly Font BOLD;
        public static readonly Font LIGHT;
        public static readonly Font NORMAL;
        public static readonly Font SEMIBOLD;
        public static readonly Font THIN;

        /// <summary>
        /// Italic counterparts of the weights above, set the same way.
        /// </summary>
        public static readonly Font ITALIC_BLACK;
        public static readonly Font ITALIC_BOLD;
        public static readonly Font ITALIC_LIGHT;
        public static readonly Font ITALIC_NORMAL;
        public static readonly Font ITALIC_SEMIBOLD;
        public static readonly Font ITALIC_THIN;

        /// <summary>
        /// Runs once, before the first access to any of the fields; after it finishes the readonly
        /// fields cannot be reassigned.
        /// </summary>
        static Fonts()
        {
            // The brand is checked only here, so the choice made below holds from then on.
            if(AppType.Brand == AppBrand.SELLEZO)
            {
                // System fonts need no registration; each FontType is asked for directly at size
                // 18.
                NORMAL = Font.MakeSystemFont(Cyrodor.UI.Core.API.Graphic.FontType.Regular, 18);
                LIGHT = Font.MakeSystemFont(Cyrodor.UI.Core.API.Graphic.FontType.Light, 18);
                BOLD = Font.MakeSystemFont(Cyrodor.UI.Core.API.Graphic.FontType.Bold, 18);
                THIN = Font.MakeSystemFont(Cyrodor.UI.Core.API.Graphic.FontType.Thin, 18);
                SEMIBOLD = Font.MakeSystemFont(Cyrodor.UI.Core.API.Graphic.FontType.SemiBold, 18);
                BLACK = Font.MakeSystemFont(Cyrodor.UI.Core.API.Graphic.FontType.Black, 18);

                ITALIC_NORMAL = Font.MakeSystemFont(Cyrodor.UI.Core.API.Graphic.FontType.ItalicRegular, 18);
                ITALIC_LIGHT = Font.MakeSystemFont(Cyrodor.UI.Core.API.Graphic.FontType.ItalicLight, 18);
                ITALIC_BOLD = Font.MakeSystemFont(Cyrodor.UI.Core.API.Graphic.FontType.ItalicBold, 18);
                ITALIC_THIN = Font.MakeSystemFont(Cyrodor.UI.Core.API.Graphic.FontType.ItalicThin, 18);
                ITALIC_SEMIBOLD = Font.MakeSystemFont(Cyrodor.UI.Core.API.Graphic.FontType.ItalicSemibold, 18);
                ITALIC_BLACK = Font.MakeSystemFont(Cyrodor.UI.Core.API.Graphic.FontType.ItalicBlack, 18);
            }
            else
            {
                // Each FontType used below is first registered under SK_FONT with a font file name
                // and a second name; all twelve registrations come before the MakeFont calls that
                // name the same family and types.
                Font.RegisterNewFontFamilyType(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.Regular, "Montserrat-Regular.ttf", "Montserrat-Regular");
                Font.RegisterNewFontFamilyType(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.ItalicRegular, "Montserrat-RegularItalic.ttf", "Montserrat-Italic");
                Font.RegisterNewFontFamilyType(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.ItalicThin, "Montserrat-ThinItalic.ttf", "Montserrat-ThinItalic");
                Font.RegisterNewFontFamilyType(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.Thin, "Montserrat-Thin.ttf", "Montserrat-Thin");
                Font.RegisterNewFontFamilyType(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.ItalicSemibold, "Montserrat-SemiBoldItalic.ttf", "Montserrat-SemiBoldItalic");
                Font.RegisterNewFontFamilyType(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.SemiBold, "Montserrat-SemiBold.ttf", "Montserrat-SemiBold");
                Font.RegisterNewFontFamilyType(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.Light, "Montserrat-Light.ttf", "Montserrat-Light");
                Font.RegisterNewFontFamilyType(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.ItalicLight, "Montserrat-LightItalic.ttf", "Montserrat-LightItalic");
                Font.RegisterNewFontFamilyType(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.ItalicBold, "Montserrat-BoldItalic.ttf", "Montserrat-BoldItalic");
                Font.RegisterNewFontFamilyType(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.Bold, "Montserrat-Bold.ttf", "Montserrat-Bold");
                Font.RegisterNewFontFamilyType(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.Black, "Montserrat-Black.ttf", "Montserrat-Black");
                Font.RegisterNewFontFamilyType(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.ItalicBlack, "Montserrat-BlackItalic.ttf", "Montserrat-BlackItalic");

                // Makes each font from the registered family at size 18; e.g.
                // Fonts.BOLD.WithSize(LARGE_FONT_SIZE) in the style classes starts from the BOLD
                // font made here.
                NORMAL = Font.MakeFont(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.Regular, 18);
                LIGHT = Font.MakeFont(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.Light, 18);
                BOLD = Font.MakeFont(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.Bold, 18);
                THIN = Font.MakeFont(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.Thin, 18);
                SEMIBOLD = Font.MakeFont(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.SemiBold, 18);
                BLACK = Font.MakeFont(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.Black, 18);

                ITALIC_NORMAL = Font.MakeFont(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.ItalicRegular, 18);
                ITALIC_LIGHT = Font.MakeFont(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.ItalicLight, 18);
                ITALIC_BOLD = Font.MakeFont(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.ItalicBold, 18);
                ITALIC_THIN = Font.MakeFont(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.ItalicThin, 18);
                ITALIC_SEMIBOLD = Font.MakeFont(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.ItalicSemibold, 18);
                ITALIC_BLACK = Font.MakeFont(CoreConstants.SK_FONT, Cyrodor.UI.Core.API.Graphic.FontType.ItalicBlack, 18);
            }
        }
    }
}
