/*
 * Container pairing a result list with a text element for an empty-list message.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.Component
{
    public interface IListResultContainer : IUIElementContainer
    {
        ITextElement EmptyMessage { get; }
        IListElement ResultList { get; }
    }
}
