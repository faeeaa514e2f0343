/*
 * Parses the karaoke list answer by passing its single paginated list to a PaginatedListParser and
 * returning the result.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model.Parser;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class KaraokeGetListParser : ProtoParser<KaraokeGetListResponse>
	{
		protected override DataModel Parse(KaraokeGetListResponse response)
		{
			GPaginatedList list = response.paginated_list;
			Communication.Galaxie.Model.Parser.PaginatedListParser parser = new Communication.Galaxie.Model.Parser.PaginatedListParser();
			return parser.Parse(list);
		}
	}
}
