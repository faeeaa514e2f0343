/*
 * Presents one artist in a list row. When the bound model's Artist changes, the artist's name and
 * karaoke song count are copied into the row's labels, and a click hands the artist bound at that
 * moment to the OnArtistSelected callback.
 */
using System;
using Communication.Galaxie.Model;
using SyviRen.UI.Core.API.Model.CellModel;
using SyviRen.UI.Core.API.View.CellView;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Controller.CellController
{
    public class ArtistCellController : CyrodorCellController
    {
        private readonly IArtistCellViewHolder artistCellViewHolder = new API.View.CellView.ArtistCellView();

        public override ICellNativeView CellView => artistCellViewHolder.View;

        public Action<Artist> OnArtistSelected { get; set; }

        protected override ICellViewHolder CellViewHolder => artistCellViewHolder;

        protected override void DoBinding(Binding bindingView)
        {
            bindingView.Bind(nameof(ArtistCellModel.Artist), UpdateArtist);
        }

        protected override void OnCellCreated()
        {
            artistCellViewHolder.Cell.SetClickAction(OnClickAction);
        }

        private ArtistCellModel ArtistCellModel => (ArtistCellModel)CellModel;

        private void OnClickAction()
        {
            // Passes the artist as bound at click time, which can be null; nothing happens if no
            // callback is assigned.
            OnArtistSelected?.Invoke(ArtistCellModel.Artist);
        }

        private void UpdateArtist()
        {
            // A null artist leaves both labels as they were, so a reused row keeps showing the
            // text it had before.
            if (ArtistCellModel.Artist != null)
            {
                artistCellViewHolder.ArtistName.Text = ArtistCellModel.Artist.Name;
                artistCellViewHolder.SongCount.Text = ArtistCellModel.Artist.KaraokeSongCount.ToString();
            }
        }
    }
}
