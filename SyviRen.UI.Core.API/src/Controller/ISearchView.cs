/*
 * Declares the search screen view contract: a background image, a clear button, an editable filter
 * text, a result list container, and an empty-list container with its bold and plain text
 * elements.
 */
using System;

using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;
using SyviRen.UI.Core.API.Component;

namespace SyviRen.UI.Core.API.Controller
{
    public interface ISearchView : IViewHolder, IDisposable
    {
        IImageElement BackgroundImage { get; }
        IImageElement ClearButton { get;  }
        ITextElement EmptyListBoldText { get; }
        IUIElementContainer EmptyListContainer { get; }
        ITextElement EmptyListText { get; }
        IEditTextElement FilterText { get; }
        IListResultContainer ListContainer { get; }
    }
}
