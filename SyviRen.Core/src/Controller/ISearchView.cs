/*
 * Declares the search screen's elements: an editable filter text with a clear image, a result list
 * container, a background image, and an empty-list container with two text elements for the
 * no-results message.
 */
using SyviRen.Core.Component;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Controller
{
    public interface ISearchView : IViewHolder
    {
        IImageElement BackgroundImage { get; }
        IImageElement ClearButton { get; }
        ITextElement EmptyListBoldText { get; }
        IUIElementContainer EmptyListContainer { get; }
        ITextElement EmptyListText { get; }
        IEditTextElement FilterText { get; }
        IListResultContainer ListContainer { get; }
    }
}
