/*
 * Builds a PaginatedList from its proto by copying the paging state and token, then converting
 * each entry with PaginatedListItemParser.
 */
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Parser
{
	internal class PaginatedListParser
	{
		public virtual PaginatedList Parse(GPaginatedList proto)
		{
			var result = new PaginatedList {
				CurrentPage = proto.current_page,
				HasNext = proto.hasNextPage,
				HasPrevious = proto.hasPreviousPage,
				NbrResult = proto.number_of_results,
				Token = proto.token
			};

			var parser = new PaginatedListItemParser ();

			var inputItemList = proto.item;
			var outputItemList = result.Items;

			foreach(var item in inputItemList)
			{
				var outputItem = parser.Parse (item);
				// An entry that the item parser turns into null is kept only if it wraps a library
				// karaoke song, which becomes an item without history; other such entries are
				// dropped.
				if (outputItem != null) {
					outputItemList.Add (outputItem);
				} else if (item.library_item?.item.karaoke != null) {
					var songParser = new KaraokeSongParser ();
					var outputItemItem = new PaginatedListItem {
						Data = songParser.Parse (item.library_item.item.karaoke)
					};
					outputItemList.Add (outputItemItem);
				}
			}

			return result;
		}
	}
}
