/*
 * Shows a browse list of artists. Each cell controller forwards the selected artist to
 * ArtistClickCommand, so subscribers receive the Artist object itself.
 */
using System;
using Communication.Galaxie.Model;
using SyviRen.Core.Controller;
using SyviRen.Core.Controller.CellController;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.Model;

namespace SyviRen.Core.View;

public class ArtistListView : BrowseView, IArtistListView
{
    public event Action<Artist> ArtistClickCommand = _ => { };

    protected override ICellController CreateCell(ICellModel cellModel)
    {
        return new ArtistCellController
        {
            OnArtistSelected = artist => ArtistClickCommand(artist)
        };
    }

    protected override void Dispose(bool disposing)
    {
        // The event is reset to a no-op instead of null, which drops earlier subscribers while
        // keeping later raises valid.
        ArtistClickCommand = _ => { };
        base.Dispose(disposing);
    }
}
