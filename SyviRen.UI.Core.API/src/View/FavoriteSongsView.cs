/*
 * Song list that shows the shared empty-list image with the favorite-songs text when it has no
 * items.
 */
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.Resources;

namespace SyviRen.UI.Core.API.View
{
    public class FavoriteSongsView : ListBaseView, IFavoriteSongsView
    {
        protected override void AddEmptyListContainer()
        {
            CreateEmptyListItem(Images.EmptyListImage, Strings.FavoriteSongsEmptyText);
        }
    }
}
