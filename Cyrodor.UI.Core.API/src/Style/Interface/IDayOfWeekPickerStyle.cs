/*
 * Appearance of a day-of-week picker: font, pressed color, separator color and width, and separate
 * text colors for selected and unselected days.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Core.API.Style.Interface
{
    public interface IDayOfWeekPickerStyle : IUIElementStyle
    {
        Font Font { get; set; }
        Color PressedColor { get; set; }
        Color SelectedTextColor { get; set; }
        Color SeparatorColor { get; set; }
        int SeparatorWidth { get; set; }
        Color UnselectedTextColor { get; set; }
    }
}
