/*
 * How elements in a chain share space: spread, packed, or fill.
 */
namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public enum ChainSpread
    {
        Spread,
        SpreadInside,
        Packed,
        Fill,
        FillEqually
    }
}
