/*
 * Cell holder for one log setting row: it creates two labels inside the holder's CellView and
 * exposes them, with CellView itself, through ILogSettingsCellViewHolder.
 */
using SyviRen.Core.Controller.CellController;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.View.CellView
{
    public class LogsSettingCellView : CrossCellViewHolder, ILogSettingsCellViewHolder
    {
        public UICellElement CellElement => CellView;

        public ITextElement LogChannelLabel { get; private set; }
        public ITextElement LogLevelLabel { get; private set; }

        protected override void CreateCellComponents()
        {
            // Fills the row's height and wraps its text width, sitting at the start with 16
            // padding on the left; LogLevelLabel mirrors it at the end with 16 on the right.
            // Neither label gets text here, so both start empty.
            LogChannelLabel = new TextElement
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.Wrap,
                Font = Fonts.BLACK.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                TextColor = Color.DARK_GRAY,
                HorizontalLayoutGravity = LayoutGravity.Start,
                PaddingLeft = 16
            };

            LogLevelLabel = new TextElement
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.Wrap,
                Font = Fonts.BLACK.WithSize(FontDimensions.MEDIUM_FONT_SIZE),
                TextColor = Color.DARK_GRAY,
                HorizontalLayoutGravity = LayoutGravity.End,
                PaddingRight = 16
            };

            // Both labels go straight into CellView with no container, relying on their start and
            // end gravity to separate them.
            CellView.AddChild(LogChannelLabel);
            CellView.AddChild(LogLevelLabel);
        }
    }
}
