/*
 * Shows the favourite songs list through the shared list controller, setting only its page ID and
 * header title.
 */
using SyviRen.Core.Model;
using SyviRen.Core.Values;

namespace SyviRen.Core.Controller
{
	public class FavoriteSongsController : ListBaseController<FavoriteSongListModel, IFavoriteSongsView>
	{
		public FavoriteSongsController(FavoriteSongListModel model, IFavoriteSongsView viewHolder, ListBaseControllerParams constructorParams)
			: base(model, viewHolder, constructorParams)
		{
			PageID = "Page_FavoriteSongList";
		}

		protected override void OnCreateHeaderComponents()
		{
			base.OnCreateHeaderComponents();
			// Runs after the base header setup so Title is the value left in the header.
			HeaderComponents.Title = Title;
		}
	}
}
