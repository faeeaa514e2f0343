/*
 * Parses the favorites answer, which carries a single paginated list, straight into a paginated
 * list model.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model.Parser;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class GetFavorites : ProtoParser<GetFavoritesResponse>
	{
		protected override DataModel Parse(GetFavoritesResponse response)
		{
			GPaginatedList list = response.list;
			PaginatedListParser parser = new PaginatedListParser();
			return parser.Parse(list);
		}
	}
}
