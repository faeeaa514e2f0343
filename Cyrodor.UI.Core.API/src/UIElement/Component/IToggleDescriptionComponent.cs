/*
 * Container made of a title text, a description text and a toggle element.
 */
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.UIElement.Component
{
    public interface IToggleDescriptionComponent : IUIElementContainer
    {
        ITextElement Description { get; }
        ITextElement Title { get; }
        IToggleElement Toggle { get; }
    }
}
