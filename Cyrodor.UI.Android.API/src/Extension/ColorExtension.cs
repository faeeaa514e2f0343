/*
 * Converts a core Color to Android.Graphics.Color by casting the color's NativeData, which must
 * therefore already hold a value of, or convertible to, the Android color type.
 */
using Cyrodor.UI.Android.API.Component;
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Android.API.Extension
{
    public static class ColorExtension
    {
        /// <summary>
        /// Convert Cyrodor.Graphic.Color to Android Native Android.Graphics.Color 
        /// </summary>
        /// <param name="color">Cyrodor.Graphic.Color</param>
        public static global::Android.Graphics.Color ToNative(this Color color)
        {
            var nativeData = color.NativeData;
            return (global::Android.Graphics.Color)nativeData;
        }
    }
}
