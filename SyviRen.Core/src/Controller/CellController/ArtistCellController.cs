/*
 * Controls an artist row in a list. When the bound Artist changes, it writes the artist's name and
 * karaoke song count into the row's labels. A tap on the row passes the model's current Artist to
 * OnArtistSelected, if a handler is set.
 */
using System;
using Communication.Galaxie.Model;
using SyviRen.Core.Model.CellModel;
using SyviRen.Core.View.CellView;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.List.Controller;

namespace SyviRen.Core.Controller.CellController
{
  public class ArtistCellController : CyrodorCellController
  {
    private readonly IArtistCellViewHolder artistCellViewHolder = new ArtistCellView();

    public override ICellNativeView CellView => artistCellViewHolder.View;

    public Action<Artist> OnArtistSelected { get; set; }

    protected override ICellViewHolder CellViewHolder => artistCellViewHolder;

    protected override void DoBinding(Binding bindingView)
    {
      bindingView.Bind("Artist", UpdateArtist);
    }

    protected override void OnCellCreated()
    {
      artistCellViewHolder.Cell.SetClickAction(OnClickAction);
    }

    private ArtistCellModel ArtistCellModel => (ArtistCellModel) CellModel;

    private void OnClickAction()
    {
      // The Artist is read from the model at tap time, so it is whatever the row is bound to then,
      // possibly null.
      OnArtistSelected?.Invoke(ArtistCellModel.Artist);
    }

    private void UpdateArtist()
    {
      // A null Artist leaves both labels untouched rather than clearing them.
      if (ArtistCellModel.Artist != null)
      {
        artistCellViewHolder.ArtistName.Text = ArtistCellModel.Artist.Name;
        artistCellViewHolder.SongCount.Text = ArtistCellModel.Artist.KaraokeSongCount.ToString();
      }
    }
  }
}
