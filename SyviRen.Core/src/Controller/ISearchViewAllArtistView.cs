/*
 * Declares the view-all artists screen: an artist list element plus header and query text labels.
 */
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller
{
    public interface ISearchViewAllArtistView : IViewHolder
    {
        IListElement ArtistListElement { get; }

        ITextElement HeaderLabel { get; }

        ITextElement QueryTextLabel { get; }
    }
}
