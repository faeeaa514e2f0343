/*
 * Keeps ListBaseView's song list layout and only replaces the empty-list placeholder, using the
 * empty-list image and the favorite-songs message instead of the search no-results one.
 */
using Cyrodor.UI.Core.API.Menu;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using SyviRen.Core.Controller;
using SyviRen.Core.Constants;
using SyviRen.Core.Resources;

namespace SyviRen.Core.View
{
	public class FavoriteSongsView : ListBaseView, IFavoriteSongsView
	{
		protected override void AddEmptyListContainer()
		{
			CreateEmptyListItem(Images.EmptyListImage, Strings.FavoriteSongsEmptyText);
		}
	}
}
