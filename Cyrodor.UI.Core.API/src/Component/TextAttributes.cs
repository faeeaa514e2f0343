using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.Component
{
	/// <summary>
	/// A generic class for handling attributed (rich) text options such as underlining, bolding, etc. The
	/// user will instance this class and pass it to an html encoder that knows how to handle attributed
	/// text, much in the same way that Java uses escape characters such as "\n", html has escape tags
	/// "&lt;br/&gt;".  This class is to present an HTML encoder that can encode or at the very least apply
	/// attribute styles like underline.
	/// </summary>
	public class TextAttributes : IAttributedTextStyle, ITextCharacterProperty
	{
		/// <summary>
		/// The font type for the text this instance will hold. Only the updated atttibutes
		/// need to do, updates, other values are ignored.
		/// </summary>
		/// <returns>The font to apply to the text this instance will hold.</returns>
		public Font Font { get; set; } = Font.MakeSystemFont(FontType.Regular, 12);

		/// <summary>
		/// The color to use when applying and attributed style to some text. Only the updated atttibutes
		/// need to do, updates, other values are ignored.
		/// </summary>
		/// <returns>The color to use when applying an attributed style to some text.</returns>
		public Color TextColor { get; set; } = Color.BLACK;

		/// <summary>
		/// If true the encoder should use underline for this text instance
		/// </summary>
		/// <returns>true to use underline for this attributed text, false otherwise</returns>
		public bool IsUnderline { get; set; }
	}
}
