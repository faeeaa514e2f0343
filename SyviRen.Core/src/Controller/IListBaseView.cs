/*
 * Declares the common list screen contract, combining list updating, paging and view holder roles.
 * Song events carry the KaraokeSong plus either an Action or a menu anchor.
 */
using System;
using Cyrodor.UI.Core.API.View;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using SyviRen.Core.Behavior;

namespace SyviRen.Core.Controller
{

    public interface IListBaseView : IUpdateList, IPagingAdapter, IViewHolder
    {
        event Action<KaraokeSong, Action> AlbumClickCommand;
        event Action<KaraokeSong, IAnchor> ShowMenuCommand;
        void SetEmptyListContainerVisibility(bool visible);
    }
}
