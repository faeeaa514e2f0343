/*
 * Turns the search answer's result lists into a SearchResultCollection, parsing each list with a
 * single shared PaginatedListParser.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using Communication.Galaxie.Model.Parser;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class SearchMetadata : ProtoParser<SearchMetadataResponse>
	{
		protected override DataModel Parse(SearchMetadataResponse response)
		{
			Communication.Galaxie.Model.Parser.PaginatedListParser parser = new Communication.Galaxie.Model.Parser.PaginatedListParser();
			SearchResultCollection searchResults = new SearchResultCollection();
			// Result lists keep response order; no results give an empty collection.
			foreach (GPaginatedList resultList in response.list)
			{
				searchResults.PaginatedLists.Add(parser.Parse(resultList));
			}
			return searchResults;
		}
	}
}
