using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.UIElement.Component
{
    /// <summary>
    /// A setting row: a title and a description on the left, a toggle on the right.
    /// </summary>
    public class ToggleDescriptionComponent : ConstraintContainer, IToggleDescriptionComponent
    {
        /// <summary>
        /// Styles every toggle's title and description start from; the app sets them once.
        /// </summary>
        public static TextElementStyle DescriptionStyle { get; } = new TextElementStyle();

        public static TextElementStyle TitleStyle { get; } = new TextElementStyle();

        public ToggleDescriptionComponent()
        {
            Title = new TextElement(TitleStyle) { HorizontalLayoutGravity = LayoutGravity.Start, VerticalLayoutGravity = LayoutGravity.Start };
            Description = new TextElement(DescriptionStyle) { HorizontalLayoutGravity = LayoutGravity.Start, VerticalLayoutGravity = LayoutGravity.End };
            Toggle = new ToggleElement { HorizontalLayoutGravity = LayoutGravity.End, VerticalLayoutGravity = LayoutGravity.Center };
            AddChild(Title);
            AddChild(Description);
            AddChild(Toggle);
        }

        public ITextElement Description { get; }

        public ITextElement Title { get; }

        public IToggleElement Toggle { get; }
    }
}
