/*
 * Colors for loading styles: a default background and loader, and three background-and-text pairs
 * for gray on transparent, gray on white, and white on black.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Styles
{
    public interface ILoadingStylesColors
    {
        Color DefaultBackground { get; }
        Color DefaultLoader { get; }
        Color GrayOnTransparentBackground { get; }
        Color GrayOnTransparentText { get; }
        Color GrayOnWhiteBackground { get; }
        Color GrayOnWhiteText { get; }
        Color WhiteOnBlackBackground { get; }
        Color WhiteOnBlackText { get; }
    }
}
