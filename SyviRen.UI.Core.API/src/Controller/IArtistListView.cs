/*
 * Browse list of artists with paging and list updates, raising ArtistClickCommand when an artist
 * is chosen.
 */
using System;
using Communication.Galaxie.Model;
using SyviRen.UI.Core.API.Behavior;

namespace SyviRen.UI.Core.API.Controller
{
    public interface IArtistListView : IBrowseView, IUpdateList, IPagingAdapter
    {
        event Action<Artist> ArtistClickCommand;
    }
}
