/*
 * Browse list whose cells are artist cells; selecting an artist raises ArtistClickCommand with
 * that artist.
 */
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Log;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Controller.CellController;
using System;

namespace SyviRen.UI.Core.API.View
{
	public class ArtistListView : BrowseView, IArtistListView
	{
		public event Action<Artist> ArtistClickCommand = (a) => { };

		protected override ICellController CreateCell(ICellModel cellModel)
		{
			// The lambda reads ArtistClickCommand at click time, so existing cells follow later
			// subscriptions and the reset in Dispose.
			return new ArtistCellController()
			{
				OnArtistSelected = (artist) => ArtistClickCommand(artist)
			};
		}

		protected override void Dispose(bool disposing)
		{
			// Resets to a no-op instead of null, so a late cell callback raises nothing rather
			// than throwing.
			ArtistClickCommand = (a) => { };
			base.Dispose(disposing);
		}
	}
}
