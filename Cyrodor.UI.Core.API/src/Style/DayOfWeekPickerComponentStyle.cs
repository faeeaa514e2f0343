/*
 * Default font, colours and separator width for a day-of-week picker. They are plain properties
 * with no apply step in this class.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.Style
{
	public class DayOfWeekPickerComponentStyle : UIElementStyle, IDayOfWeekPickerStyle
	{
		public void Dispose( ) {}

		/// <summary>
		/// Each instance builds its own regular system font at size 11.
		/// </summary>
		public Font Font { get; set; } = Font.MakeSystemFont( FontType.Regular, 11 );

		/// <summary>
		/// White at 0.1 alpha, so the pressed highlight only faintly tints what lies under it.
		/// </summary>
		public Color PressedColor { get; set; } = Color.WHITE.WithAlpha( 0.1f );

		public Color SelectedTextColor { get; set; } = Color.BLACK;

		public Color SeparatorColor { get; set; } = Color.BLACK;

		public int SeparatorWidth { get; set; } = 2;

		public Color UnselectedTextColor { get; set; } = Color.LIGHT_GRAY;
	}
}
