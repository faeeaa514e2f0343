/*
 * Declares the song result list view by combining the list, list-update, paging and view-holder
 * contracts, and adds header and query text labels.
 */
using System;
using SyviRen.UI.Core.API.Behavior;
using SyviRen.UI.Core.API.View;
using SyviRen.UI.Core.API.Component;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public interface ISearchViewAllSongView : IListBaseView, IUpdateList, IPagingAdapter, IViewHolder, IDisposable
    {
        ITextElement HeaderLabel { get; }
        ITextElement QueryTextLabel { get; }
    }
}
