/*
 * Holds read-only colours for four loading styles, each pairing a background with a foreground.
 * The Default style calls its foreground Loader, while the others call it Text.
 */
namespace SyviRen.Core.Values.ColorGetters.Styles
{
    using Cyrodor.UI.Core.API.Graphic;

    public interface ILoadingStylesColors {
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
