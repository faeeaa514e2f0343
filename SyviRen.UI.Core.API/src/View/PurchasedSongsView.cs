/*
 * Purchased-songs list screen that only customises the empty state, showing the empty-list image
 * with its own message.
 */
using SyviRen.UI.Core.API.Controller;

namespace SyviRen.UI.Core.API.View
{
    public class PurchasedSongsView : ListBaseView, IPurchasedSongsView
    {
        protected override void AddEmptyListContainer()
        {
            CreateEmptyListItem(Images.EmptyListImage, Resources.Strings.PurchasedSongsEmptyText);
        }
    }
}
