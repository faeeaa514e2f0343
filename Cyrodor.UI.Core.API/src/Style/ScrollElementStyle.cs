/*
 * Copies two scroll flags onto a scroll implementor after the base style. By default the scroll
 * bar is shown and overscroll is enabled.
 */
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;

namespace Cyrodor.UI.Core.API.Style
{
	public class ScrollElementStyle : UIElementStyle, IScrollStyle
	{
		public bool HideScrollBar { get; set; }

		public bool OverscrollEnabled { get; set; } = true;

		public override void ApplyToImplementor( IUIElementStyleImplementor implementor )
		{
			base.ApplyToImplementor( implementor );

			// Throws InvalidCastException for a non-scroll implementor.
			var scrollStyleImplementor = ( IScrollStyleImplementor )implementor;
			scrollStyleImplementor.HideScrollBar = HideScrollBar;
			scrollStyleImplementor.OverscrollEnabled = OverscrollEnabled;
		}
	}
}
