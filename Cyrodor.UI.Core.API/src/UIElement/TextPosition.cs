/*
 * Side on which text is placed: right, left, bottom or top.
 */
namespace Cyrodor.UI.Core.API.UIElement
{
    public enum TextPosition
    {
        Right,
        Left,
        Bottom,
        Top
    }
}
