/*
 * Supplies one read-only Color per text style, five in all, with bold attributed text kept
 * separate from plain bold text.
 */
namespace SyviRen.Core.Values.ColorGetters.Styles
{
    using Cyrodor.UI.Core.API.Graphic;

    public interface ITextStylesColors {
        Color BlueTitleText { get; }
        Color BoldAttributedText { get; }
        Color BoldText { get; }
        Color LinkStyleText { get; }
        Color DefaultText { get; }
    }
}
