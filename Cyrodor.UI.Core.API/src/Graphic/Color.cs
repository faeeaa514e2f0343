/*
 * Wraps a platform colour object. Every conversion goes through a native transform resolved at
 * type initialisation. Channel getters read the native value on each access, and factories build
 * new instances rather than changing existing ones.
 */
using System.Globalization;
using Cyrodor.UI.Core.API.Service;

namespace Cyrodor.UI.Core.API.Graphic
{
    public class Color
    {
        /// <summary>
        /// Must be registered before Color is first touched, because the static colour fields below
        /// are built through it during type initialisation.
        /// </summary>
        private static readonly IColorTransform NATIVE_TRANSFORM = ServiceLocator.GetService<IColorTransform>();

        public static readonly Color BLACK = Color.FromRGBA(0, 0, 0, 255);
        public static readonly Color BLUE = Color.FromRGB(0, 0, 255);
        public static readonly Color DARK_GRAY = Color.FromRGB(100, 100, 100);
        public static readonly Color GREEN = Color.FromRGB(0, 255, 0);
        public static readonly Color LIGHT_GRAY = Color.FromRGB(210, 210, 210);
        public static readonly Color RED = Color.FromRGB(255, 0, 0);
        public static readonly Color TRANSPARENT = Color.FromRGBA(0, 0, 0, 0);
        public static readonly Color WHITE = Color.FromRGBA(255, 255, 255, 255);

        public byte Alpha => NATIVE_TRANSFORM.GetAlpha(this.NativeData);

        public byte Blue => NATIVE_TRANSFORM.GetBlue(this.NativeData);

        public byte Green => NATIVE_TRANSFORM.GetGreen(this.NativeData);

        public byte Red => NATIVE_TRANSFORM.GetRed(this.NativeData);

        public object NativeData { get; private set; }

        protected Color()
        {
        }

        public static Color FromHex(string hexColor)
        {
            // Expects bare hex digits in RRGGBB or RRGGBBAA order. Example: "FF8000" gives 255,
            // 128, 0 with alpha 255. A leading "#" makes byte.Parse throw FormatException.
            byte red = byte.Parse(hexColor.Substring(0, 2), NumberStyles.HexNumber);
            byte green = byte.Parse(hexColor.Substring(2, 2), NumberStyles.HexNumber);
            byte blue = byte.Parse(hexColor.Substring(4, 2), NumberStyles.HexNumber);
            byte alpha = 255;
            // Any length other than 8 keeps alpha at 255, and extra characters are ignored.
            if (hexColor.Length == 8)
            {
                alpha = byte.Parse(hexColor.Substring(6, 2), NumberStyles.HexNumber);
            }

            return Color.FromRGBA(red, green, blue, alpha);
        }

        public static Color FromRGB(float red, float green, float blue)
        {
            // The float overloads pass alpha 1 as opaque, so their channels are fractions where 1
            // is full.
            return Color.FromRGBA(red, green, blue, 1);
        }

        public static Color FromRGB(byte red, byte green, byte blue)
        {
            return Color.FromRGBA(red, green, blue, 255);
        }

        public static Color FromRGBA(byte red, byte green, byte blue, byte alpha)
        {
            return new Color { NativeData = NATIVE_TRANSFORM.ToNativeColor(red, green, blue, alpha) };
        }

        public static Color FromNative(object nativeData)
        {
            // Wraps the object as given, with no conversion.
            return new Color { NativeData = nativeData };
        }

        public static Color FromRGBA(float red, float green, float blue, float alpha)
        {
            return new Color { NativeData = NATIVE_TRANSFORM.ToNativeColor(red, green, blue, alpha) };
        }

        public Color WithAlpha(float alpha)
        {
            // Rebuilds from the current byte channels. The alpha fraction is scaled and truncated:
            // 0.5 × 255 = 127.5 becomes 127.
            return new Color { NativeData = NATIVE_TRANSFORM.ToNativeColor(this.Red, this.Green, this.Blue, (byte)(alpha * 255)) };
        }
    }
}
