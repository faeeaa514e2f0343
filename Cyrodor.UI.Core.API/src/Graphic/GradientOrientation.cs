/*
 * The four axes a gradient can run along, two of them diagonal.
 */
namespace Cyrodor.UI.Core.API.Graphic
{
    public enum GradientOrientation
    {
        TopBottom,
        LeftRight,
        TopLeftBottomRight,
        BottomLeftTopRight
    }
}
