/*
 * Converts between platform colors, typed as object, and their red, green, blue and alpha
 * channels. Colors can be built from bytes or from floats.
 */
namespace Cyrodor.UI.Core.API.Graphic
{
    public interface IColorTransform
    {
        byte GetAlpha(object nativeColor);
        byte GetBlue(object nativeColor);
        byte GetGreen(object nativeColor);
        byte GetRed(object nativeColor);
        object ToNativeColor(byte red, byte green, byte blue, byte alpha);
        object ToNativeColor(float red, float green, float blue, float alpha);
    }
}
