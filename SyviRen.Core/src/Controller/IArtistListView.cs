/*
 * Extends the browse view with an event that reports the Artist a user picked from the list.
 */
using System;
using Cyrodor.UI.Core.API.UIElement;
using Communication.Galaxie.Model;
using SyviRen.Core.Behavior;

namespace SyviRen.Core.Controller
{
    public interface IArtistListView : IBrowseView
    {
        event Action<Artist> ArtistClickCommand;
    }
}
