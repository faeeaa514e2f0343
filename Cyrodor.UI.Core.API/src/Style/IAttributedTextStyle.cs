/*
 * Character style for attributed text: inherited font and color, plus an underline flag.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.Style
{
    public interface IAttributedTextStyle : ITextCharacterProperty
    {
        bool IsUnderline { get; set; }
    }
}
