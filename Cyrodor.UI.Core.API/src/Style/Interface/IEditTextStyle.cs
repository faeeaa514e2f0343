/*
 * Text input styling on top of text style: capitalization, alphanumeric-only filtering, hint
 * color, keyboard appearance, return key and type, and a character limit.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Style.Interface
{
    public interface IEditTextStyle: ITextStyle
    {
        bool AllCaps { get; set; }
        bool AllowOnlyAlphanumericCharacters { get; set; }
        Color HintColor { get; set; }
        KeyboardAppearance KeyboardAppearance { get; set; }
        KeyboardReturnType KeyboardReturnType { get; set; }
        KeyboardType KeyboardType { get; set; }
        int MaxCharacter { get; set; }
    }
}
