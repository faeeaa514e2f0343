/*
 * Holds list settings and a pair of separator insets, and writes all of them onto a list
 * implementor when ApplyToImplementor runs. Separators and vertical bounce are on by default, and
 * the separator is a light grey of RGB 220, 220, 220.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;

namespace Cyrodor.UI.Core.API.Style
{
	public class ListElementStyle : UIElementStyle, IListStyle
	{
		/// <summary>
		/// Both insets start at 0 and are sent on every apply, so an unset inset resets the
		/// implementor to 0.
		/// </summary>
		private int styleLeftInset;

		private int styleRightInset;

		public bool AddSeparator { get; set; } = true;

		public bool BounceVertical { get; set; } = true;

		public bool HideScrollBars { get; set; }

		public Color SeparatorColor { get; set; } = Color.FromRGB( 220, 220, 220 );

		public override void ApplyToImplementor( IUIElementStyleImplementor implementor )
		{
			base.ApplyToImplementor( implementor );

			var listStyleImplementor = ( IListStyleImplementor )implementor;
			listStyleImplementor.AddSeparator = AddSeparator;
			listStyleImplementor.BounceVertical = BounceVertical;
			listStyleImplementor.HideScrollBars = HideScrollBars;
			listStyleImplementor.SeparatorColor = SeparatorColor;
			listStyleImplementor.SetSeparatorInset( styleLeftInset, styleRightInset );
		}

		/// <summary>
		/// Only stores the values. They reach the implementor at the next ApplyToImplementor.
		/// </summary>
		public void SetSeparatorInset( int leftInset, int rightInset )
		{
			styleLeftInset = leftInset;
			styleRightInset = rightInset;
		}
	}
}
