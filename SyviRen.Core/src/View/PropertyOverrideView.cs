/*
 * Builds a vertical override row: a horizontal line holding the title and a toggle, with a
 * full-width text field below it. The three are exposed as properties, so the caller fills in the
 * title and reads or sets the toggle and the value; all three stay null until CreateView runs.
 */
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.View
{
    /// <summary>
    /// One developer override row: the property's name, a toggle that turns the override on and
    /// a field holding its value.
    /// </summary>
    public class PropertyOverrideView : UIElementStackContainer
    {
        public IEditTextElement EditText { get; private set; }

        public ITextElement Title { get; private set; }

        public IToggleElement Toggle { get; private set; }

        public void CreateView()
        {
            Orientation = Orientation.Vertical;

            // Title and toggle share this horizontal row, so the toggle sits beside the name and
            // not under it.
            var titleRow = new UIElementStackContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                Orientation = Orientation.Horizontal
            };
            AddChild(titleRow);

            var title = new TextElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                Font = Fonts.NORMAL.WithSize(FontDimensions.MEDIUM_FONT_SIZE)
            };
            titleRow.AddChild(title);
            titleRow.AddSizeRelation(title);
            Title = title;

            var toggle = new ToggleElement();
            titleRow.AddChild(toggle);
            Toggle = toggle;

            // The field sits outside the title row and takes the whole width under it.
            var editText = new EditTextElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap
            };
            AddChild(editText);
            EditText = editText;
        }
    }
}
