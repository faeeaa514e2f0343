/*
 * Parses the tune history answer's single paginated list into a paginated list model and returns
 * it.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model.Parser;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class GetProfileVideoPlaylistTuneHistoryParser : ProtoParser<GetProfileVideoPlaylistTuneHistoryResponse>
	{
		protected override DataModel Parse(GetProfileVideoPlaylistTuneHistoryResponse response)
		{
			return new PaginatedListParser().Parse(response.list);
		}
	}
}
