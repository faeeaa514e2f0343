/*
 * View holder contract for song list screens. It gives read-only access to the list element and to
 * the header, footer and empty-list containers; IBrowseSongView builds on it.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public  interface ISongListBaseView : IViewHolder
    {
        IUIElementContainer EmptyListContainer
        {
            get;
        }

        IUIElementContainer FooterContainer
        {
            get;
        }

        IUIElementContainer HeaderContainer
        {
            get;
        }

        IListElement SongListElement
        {
            get;
        }
    }
}
