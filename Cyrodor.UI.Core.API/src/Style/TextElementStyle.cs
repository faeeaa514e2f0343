/*
 * Holds text settings for a text element and copies them onto a text implementor after the base
 * style. It defines the -1 sentinel that both this class and ButtonElementStyle use to mean that
 * no line-break position is set.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;

namespace Cyrodor.UI.Core.API.Style
{
	public class TextElementStyle : UIElementStyle, ITextStyle
	{
		/// <summary>
		/// Any value other than -1 is sent to the implementor as a position. Only -1 is treated as
		/// unset.
		/// </summary>
		public const int LINEBREAK_POSITION_DISABLED = -1;

		public bool AdjustFontSizeToWidth { get; set; }

		public Font Font { get; set; }

		public int LineBreakPosition { get; set; } = LINEBREAK_POSITION_DISABLED;

		public float MinimumScalingFactor { get; set; } = 0.5f;

		public TextAlignment TextAlignment { get; set; } = TextAlignment.Left;

		public Color TextColor { get; set; } = Color.BLACK;

		public LineBreak LineBreak { get; set; }

		/// <summary>
		/// Defaults to 0 here, while ButtonElementStyle defaults Lines to 1.
		/// </summary>
		public int Lines { get; set; }

		public override void ApplyToImplementor( IUIElementStyleImplementor implementor ) {
			base.ApplyToImplementor( implementor );
			var textStyleImplementor = ( ITextStyleImplementor )implementor;
			textStyleImplementor.TextColor = TextColor;
			textStyleImplementor.TextAlignment = TextAlignment;
			textStyleImplementor.LineBreak = LineBreak;
			textStyleImplementor.Lines = Lines;
			textStyleImplementor.AdjustFontSizeToWidth = AdjustFontSizeToWidth;
			textStyleImplementor.MinimumScalingFactor = MinimumScalingFactor;

			// Font and LineBreakPosition are sent only when set, so the implementor's own values
			// stay in place otherwise. All other settings are always overwritten.
			if ( Font != null) {
				textStyleImplementor.Font = Font;
			}
			if ( LineBreakPosition != LINEBREAK_POSITION_DISABLED) {
				textStyleImplementor.LineBreakPosition = LineBreakPosition;
			}
		}
	}
}
