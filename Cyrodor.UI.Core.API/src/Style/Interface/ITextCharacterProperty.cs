/*
 * Font and text color, shared by the text-related styles.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Core.API.Style.Interface
{
    public interface ITextCharacterProperty
    {
        Font Font { get; set; }
        Color TextColor { get; set; }
    }
}
