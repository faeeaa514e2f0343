/*
 * Converts the metadata lists in the response into a PaginatedListCollection, parsing each one
 * with a single shared PaginatedListParser.
 */
using System.Collections.Generic;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using Communication.Galaxie.Model.Parser;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class GetMetadataLists : ProtoParser<GetMetadataListsResponse>
	{
		protected override DataModel Parse(GetMetadataListsResponse response)
		{
			List<GPaginatedList> lists = response.list;
			PaginatedListCollection collection = new PaginatedListCollection();
			ICollection<PaginatedList> children = collection.Lists;
			PaginatedListParser parser = new PaginatedListParser();
			// Lists are appended in response order; an empty response list gives an empty
			// collection.
			foreach (GPaginatedList list in lists)
			{
				children.Add(parser.Parse(list));
			}
			return collection;
		}
	}
}
