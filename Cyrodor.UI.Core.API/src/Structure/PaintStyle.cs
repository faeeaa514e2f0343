/*
 * Whether a shape is painted filled or only outlined by a stroke.
 */
namespace Cyrodor.UI.Core.API.Structure
{
    public enum PaintStyle
    {
        Fill,
        Stroke
    }
}
