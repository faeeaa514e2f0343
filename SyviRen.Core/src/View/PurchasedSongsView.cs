/*
 * Adds only the empty-list placeholder, an image plus purchased-songs text, to the ListBaseView
 * list behavior.
 */
using SyviRen.Core.Constants;
using SyviRen.Core.Resources;

namespace SyviRen.Core.View
{
	public class PurchasedSongsView : ListBaseView, Controller.IPurchasedSongsView
	{
		protected override void AddEmptyListContainer()
		{
			CreateEmptyListItem(Images.EmptyListImage, Strings.PurchasedSongsEmptyText);
		}
	}
}
