/*
 * Declares a view holder exposing a single read-only collection element.
 */
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller
{
    public interface IHomeView : IViewHolder
    {
        ICollectionElement CollectionElement { get; }
    }
}
