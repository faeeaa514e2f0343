/*
 * Extends the list base view with header and query labels for the view-all songs screen.
 */
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller
{
    public interface ISearchViewAllSongView : IListBaseView
    {
        ITextElement HeaderLabel { get; }

        ITextElement QueryTextLabel { get; }
    }
}
