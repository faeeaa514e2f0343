/*
 * Turns a core font into an Android typeface. Fonts marked as system fonts, or with no family
 * name, are built by Typeface.Create from a generic family chosen by weight plus a style chosen by
 * bold or italic. Any other font is loaded from the application's assets with its family name as
 * the asset path, and its type is then not used.
 */
using global::Android.Graphics;
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Android.API.Extension
{
    /// <summary>
    /// Maps a font to the platform: system fonts by family name and style, other fonts from the
    /// asset file registered for them.
    /// </summary>
    public static class FontExtension
    {
        public static string GetFamily(this Font font)
        {
            // Only weight picks the family; italic and bold are left to GetTypefaceStyle, so
            // ItalicLight becomes sans-serif-light plus Italic.
            switch (font.FontType)
            {
                case FontType.Light:
                case FontType.ItalicLight:
                    return "sans-serif-light";
                case FontType.Thin:
                case FontType.ItalicThin:
                    return "sans-serif-thin";
                case FontType.SemiBold:
                    return "sans-serif-medium";
                case FontType.Black:
                case FontType.ItalicBlack:
                    return "sans-serif-black";
                // Bold, ItalicBold and ItalicRegular land here and take their weight and slant
                // from GetTypefaceStyle instead.
                default:
                    return "sans-serif";
            }
        }

        public static TypefaceStyle GetTypefaceStyle(this Font font)
        {
            switch (font.FontType)
            {
                case FontType.Bold:
                    return TypefaceStyle.Bold;
                case FontType.ItalicBold:
                    return TypefaceStyle.BoldItalic;
                case FontType.ItalicRegular:
                case FontType.ItalicBlack:
                case FontType.ItalicLight:
                case FontType.ItalicThin:
                    return TypefaceStyle.Italic;
                default:
                    return TypefaceStyle.Normal;
            }
        }

        public static Typeface ToNative(this Font font)
        {
            if (font.IsSystemFont || string.IsNullOrEmpty(font.FontFamily))
            {
                return Typeface.Create(font.GetFamily(), font.GetTypefaceStyle());
            }
            return Typeface.CreateFromAsset(global::Android.App.Application.Context?.Assets, font.FontFamily);
        }
    }
}
