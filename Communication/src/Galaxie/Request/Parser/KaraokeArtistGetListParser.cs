/*
 * Parses the karaoke artist list answer by passing its single paginated list to a
 * PaginatedListParser.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model.Parser;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class KaraokeArtistGetListParser : ProtoParser<KaraokeArtistGetListResponse>
	{
		protected override DataModel Parse(KaraokeArtistGetListResponse response)
		{
			GPaginatedList list = response.paginated_list;
			PaginatedListParser parser = new PaginatedListParser();
			return parser.Parse(list);
		}
	}
}
