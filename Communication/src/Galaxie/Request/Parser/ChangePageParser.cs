/*
 * Turns a response carrying several paginated pages into one PaginatedListCollection, parsing
 * every page with a single shared PaginatedListParser.
 */
using System.Collections.Generic;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using Communication.Galaxie.Model.Parser;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class ChangePageParser : ProtoParser<GetPaginatedListPagesResponse>
	{
		protected override DataModel Parse(GetPaginatedListPagesResponse response)
		{
			List<GPaginatedList> pages = response.list;
			PaginatedListCollection collection = new PaginatedListCollection();
			ICollection<PaginatedList> lists = collection.Lists;
			PaginatedListParser parser = new PaginatedListParser();
			// Pages are added in response order; an empty list gives an empty collection.
			foreach (GPaginatedList page in pages)
			{
				lists.Add(parser.Parse(page));
			}
			return collection;
		}
	}
}
