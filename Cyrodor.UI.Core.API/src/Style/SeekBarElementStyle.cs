/*
 * Holds track colours and sizes for a seek bar. ApplyToImplementor applies the base style, then
 * sends the minimum, maximum and buffering track colours to the seek-bar implementor.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;

namespace Cyrodor.UI.Core.API.Style
{
	public class SeekBarElementStyle : UIElementStyle, ISeekBarStyle
	{
		public int BarHeight { get; set; }

		/// <summary>
		/// The three track colours have no initialiser, so unless they are assigned they are sent
		/// as Color's default value.
		/// </summary>
		public Color BufferingTrackColor { get; set; }

		public Color MaximumTrackColor { get; set; }

		public Color MinimumTrackColor { get; set; }

		public int ScrubberSize { get; set; }

		public override void ApplyToImplementor( IUIElementStyleImplementor implementor )
		{
			base.ApplyToImplementor( implementor );

			var seekBarStyleImplementor = ( ISeekBarStyleImplementor )implementor;
			seekBarStyleImplementor.MinimumTrackColor = MinimumTrackColor;
			seekBarStyleImplementor.MaximumTrackColor = MaximumTrackColor;
			seekBarStyleImplementor.BufferingTrackColor = BufferingTrackColor;
		}
	}
}
