/*
 * How an image fits its element: aspect fit or fill, stretch, center, top-left.
 */
namespace Cyrodor.UI.Core.API.UIElement
{
    public enum ContentMode
    {
        AspectFit,
        AspectFill,
        Fill,
        Center,
        TopLeft
    }
}
