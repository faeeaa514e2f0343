/*
 * Base class for text style implementors. It stores LineBreak and TextAlignment itself and leaves
 * the other text settings abstract. Each assignment to these two properties first stores the
 * value, then calls the matching abstract hook, so a subclass applies the change to its view.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;

namespace Cyrodor.UI.Core.API.Style
{
	public abstract class TextStyleBaseImp : UIElementStyleImp, ITextStyleImplementor
	{
		public abstract bool AdjustFontSizeToWidth { get; set; }

		public abstract Font Font { get; set; }

		private LineBreak lineBreak;

		public abstract int LineBreakPosition { get; set; }

		public abstract int Lines { get; set; }

		public abstract float MinimumScalingFactor { get; set; }

		private TextAlignment textAlignment;

		public abstract Color TextColor { get; set; }

		public LineBreak LineBreak
		{
			get
			{
				return lineBreak;
			}

			set
			{
				lineBreak = value;
				// The hook runs on every assignment, even when the value is unchanged. The value
				// is stored before the call, so the getter already returns the new value inside
				// the hook.
				OnLineBreakChanged( lineBreak );
			}
		}

		public TextAlignment TextAlignment
		{
			get
			{
				return textAlignment;
			}

			set
			{
				textAlignment = value;
				// Called after the store, for the same reason as the line-break hook.
				OnTextAlignementChanged( textAlignment );
			}
		}

		protected TextStyleBaseImp() {}

		protected abstract void OnLineBreakChanged( LineBreak lineBreak );

		protected abstract void OnTextAlignementChanged( TextAlignment textAlignment );
	}
}
