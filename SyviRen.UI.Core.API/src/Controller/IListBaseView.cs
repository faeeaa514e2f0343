/*
 * Base for song list screens: list updates, paging, an empty-state container, and events for a
 * song's menu (with its anchor) and album taps.
 */
using System;
using Communication.Galaxie.Model;
using SyviRen.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
	public interface IListBaseView : IUpdateList, IPagingAdapter, IViewHolder
	{
		void SetEmptyListContainerVisibility(bool visible);
		event Action<KaraokeSong, IAnchor> ShowMenuCommand;
		event Action<KaraokeSong, Action> AlbumClickCommand;
	}
}
