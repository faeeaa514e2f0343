/*
 * Takes the filtered list info out of the answer and returns the model built from it by a
 * KaraokeFilteredListInfoParser.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using Communication.Galaxie.Model.Parser;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class KaraokeGetFilteredListInfoByIdParser : ProtoParser<KaraokeGetFilteredListInfoByIdResponse>
	{
		protected override DataModel Parse(KaraokeGetFilteredListInfoByIdResponse response)
		{
			GKaraokeFilteredListInfo filterListInfo = response.filtered_list_info;
			KaraokeFilteredListInfoParser parser = new KaraokeFilteredListInfoParser();
			return parser.Parse(filterListInfo);
		}
	}
}
