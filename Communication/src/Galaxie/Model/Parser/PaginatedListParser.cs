/*
 * Builds a PaginatedList from the server page: paging fields and the continuation token are
 * copied, and each entry is run through PaginatedListItemParser. Entries that parser rejects are
 * kept only if they wrap a karaoke library item. Output keeps server order minus dropped entries.
 */
namespace Communication.Galaxie.Model.Parser
{
    using System.Collections.Generic;
    using com.cyrodor.galaxie.api.proto;

    internal class PaginatedListParser
    {
        public virtual PaginatedList Parse(GPaginatedList proto)
        {
            var serverResponse = new PaginatedList
                                     {
                                         CurrentPage = proto.current_page,
                                         HasNext = proto.hasNextPage,
                                         HasPrevious = proto.hasPreviousPage,
                                         NbrResult = proto.number_of_results,
                                         Token = proto.token
                                     };

            List<GPaginatedListItem> items = proto.item;
            IList<PaginatedListItem> serverResponseItems = serverResponse.Items;
            var itemParser = new PaginatedListItemParser();

            // One item parser instance serves all entries, since it keeps no state between calls.
            foreach (GPaginatedListItem item in items)
            {
                PaginatedListItem paginatedItem = itemParser.Parse(item);
                // A non-null result is added as is. For a null result, the else-if branch checks
                // for a karaoke song inside a library item; if one is present, the item becomes a
                // Data-only entry with no History, and otherwise the entry is dropped.
                if (paginatedItem != null)
                {
                    serverResponseItems.Add(paginatedItem);
                }
                else if (item.library_item?.item.karaoke != null)
                {
                    var karaokeSongParser = new KaraokeSongParser();
                    var paginatedKarItem = new PaginatedListItem
                        {
                            Data = karaokeSongParser.Parse(item.library_item.item.karaoke)
                        };
                    serverResponseItems.Add(paginatedKarItem);
                }
            }

            return serverResponse;
        }
    }
}
