/*
 * Describes a font by family, type, size and whether it is the system font. A static registry maps
 * each family name to per-type font file names. Registration keeps only the file for the current
 * platform. MakeFont resolves a registered family and type into a font whose FontFamily holds that
 * file name.
 */
using System.Collections.Generic;
using System.Data;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.Graphic
{
    public class Font
    {
        /// <summary>
        /// Computed once at type initialisation and used to pick the Android or iOS file when
        /// registering.
        /// </summary>
        private static readonly bool isAndroid = DeviceUtils.Platform == Platform.Android;

        // font family dictionary containing a dictionary of Fontype -> File name.
        public static Dictionary<string, Dictionary<FontType, string>> AvailableFontFamily = new Dictionary<string, Dictionary<FontType, string>>();

        public string FontFamily { get; private set; }

        public int FontSize { get; private set; }

        public FontType FontType { get; private set; }

        public bool IsSystemFont { get; private set; }

        protected Font()
        {
        }

        public static Font MakeFont(string fontFamily, int fontSize)
        {
            // Uses the Regular type, so that type must be registered for the family.
            return MakeFont(fontFamily, FontType.Regular, fontSize);
        }

        /// <summary>
        /// Both the family and the type must be registered first, otherwise
        /// ArgumentOutOfRangeException is thrown. FontType is set to the requested type.
        /// </summary>
        public static Font MakeFont(string fontFamily, FontType fontType, int fontSize)
        {
            if (!AvailableFontFamily.ContainsKey(fontFamily))
            {
                throw new System.ArgumentOutOfRangeException("No font named " + fontFamily + " has been registered yet.");
            }

            Dictionary<FontType, string> fontFile = AvailableFontFamily[fontFamily];

            if (!fontFile.ContainsKey(fontType))
            {
                throw new System.ArgumentOutOfRangeException("No type named " + fontType + " has been registered for this font family yet.");
            }

            return new Font
            {
                FontFamily = fontFile[fontType],
                FontType = fontType,
                FontSize = fontSize,
                IsSystemFont = false
            };
        }

        public static Font MakeSystemFont(FontType fontType, int fontSize)
        {
            // FontFamily is left null, which is why IsSystemFont is set.
            return new Font
            {
                FontType = fontType,
                FontSize = fontSize,
                IsSystemFont = true
            };
        }

        public static void RegisterNewFontFamilyType(string fontFamily, FontType fontType, string fileNameAndroid, string fileNameiOS)
        {
            if (!AvailableFontFamily.ContainsKey(fontFamily))
            {
                // Creates an empty entry for a family that is not yet registered, so types can be
                // added one at a time.
                AvailableFontFamily.Add(fontFamily, new Dictionary<FontType, string>());
            }

            Dictionary<FontType, string> fontFile = AvailableFontFamily[fontFamily];

            if (fontFile.ContainsKey(fontType))
            {
                // A family can hold only one file per type. Registering the same pair again throws
                // ConstraintException.
                throw new ConstraintException("Tried to register a font type for a family that already contain that type");
            }

            fontFile.Add(fontType, isAndroid ? fileNameAndroid : fileNameiOS);
        }

        public Font WithSize(int size)
        {
            // Copies every field except the size, so the source font is not changed.
            return new Font
            {
                FontFamily = this.FontFamily,
                FontType = this.FontType,
                FontSize = size,
                IsSystemFont = this.IsSystemFont
            };
        }
    }
}
