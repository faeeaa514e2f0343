/*
 * Builds a settings row with two labels: the log channel on the left and the log level on the
 * right, each with 16 px of padding. Both labels and the underlying cell element are exposed, so a
 * controller can fill in the text and reach the cell.
 */
using SyviRen.UI.Core.API.Component.ErrorDialog;
using SyviRen.UI.Core.API.Controller.CellController;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Cells;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.List.ViewController;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Extension;

namespace SyviRen.UI.Core.API.View.CellView {
	public class LogsSettingCellView : CrossCellViewHolder, ILogSettingsCellViewHolder {
		/// <summary>
		/// Exposes the inherited CellView through the interface.
		/// </summary>
		public UICellElement CellElement => CellView;
		public ITextElement LogChannelLabel { get; private set; }

		public ITextElement LogLevelLabel { get; private set; }
		protected override void CreateCellComponents() {
			// Height is constraint-driven and width wraps the text. Left gravity and left padding
			// place the channel label at the start of the row.
			LogChannelLabel = new TextElement {
				HeightMode = SizeMode.CONSTRAINT,
				WidthMode = SizeMode.WRAP_CONTENT,
				Font = Fonts.BLACK.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
				TextColor = Color.DARK_GRAY,
				HorizontalLayoutGravity = LayoutGravity.LEFT,
				PaddingLeft = 16
			};
			// Mirrors the channel label on the right side.
			LogLevelLabel = new TextElement {
				HeightMode = SizeMode.CONSTRAINT,
				WidthMode = SizeMode.WRAP_CONTENT,
				Font = Fonts.BLACK.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
				TextColor = Color.DARK_GRAY,
				HorizontalLayoutGravity = LayoutGravity.RIGHT,
				PaddingRight = 16
			};
			CellView.AddChild(LogChannelLabel);
			CellView.AddChild(LogLevelLabel);
		}
	}
}
