using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.UIElement.Component
{
    /// <summary>
    /// A setting row: a title and a description on the left, a toggle on the right.
    /// </summary>
    public class ToggleDescriptionComponent : ConstraintContainer, IToggleDescriptionComponent
    {
        public ToggleDescriptionComponent()
        {
            Title = new TextElement { HorizontalLayoutGravity = LayoutGravity.Start, VerticalLayoutGravity = LayoutGravity.Start };
            Description = new TextElement { HorizontalLayoutGravity = LayoutGravity.Start, VerticalLayoutGravity = LayoutGravity.End };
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
