/*
 * Text colors for the shared text styles: blue title, bold, bold attributed, link and default.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Styles
{
    public interface ITextStylesColors
    {
        Color BlueTitleText { get; }
        Color BoldAttributedText { get; }
        Color BoldText { get; }
        Color LinkStyleText { get; }
        Color DefaultText { get; }
    }
}
