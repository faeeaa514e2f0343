/*
 * Declares a disposable view for an artist result list, with a header label and a label for the
 * query text.
 */
using System;

using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public interface ISearchViewAllArtistView : IViewHolder, IDisposable
    {
        IListElement ArtistListElement { get; }
        ITextElement HeaderLabel { get; }
        ITextElement QueryTextLabel { get; }
    }
}
