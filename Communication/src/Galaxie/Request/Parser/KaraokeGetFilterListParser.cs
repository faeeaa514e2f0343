/*
 * Hands the whole filter list values response, not just one field, to a KaraokeFilterListParser
 * and returns its model.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using Communication.Galaxie.Model.Parser;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class KaraokeGetFilterListParser : ProtoParser<KaraokeGetFilterListValuesResponse>
	{
		protected override DataModel Parse(KaraokeGetFilterListValuesResponse response)
		{
			KaraokeFilterListParser parser = new KaraokeFilterListParser();
			return parser.Parse(response);
		}
	}
}
