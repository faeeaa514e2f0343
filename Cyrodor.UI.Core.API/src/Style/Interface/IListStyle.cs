/*
 * List appearance: separators with a color and left and right insets, vertical bounce, and hidden
 * scroll bars.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Core.API.Style.Interface
{
    public interface IListStyle : IUIElementStyle
    {
        bool AddSeparator { get; set; }
        bool BounceVertical { get; set; }
        bool HideScrollBars { get; set; }
        Color SeparatorColor { get; set; }
        void SetSeparatorInset(int leftInset, int rightInset);
    }
}
