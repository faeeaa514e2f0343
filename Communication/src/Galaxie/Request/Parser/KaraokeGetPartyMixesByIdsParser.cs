/*
 * Builds a KaraokePartyMixList from the party mixes in the answer, using one shared party mix
 * parser.
 */
using System.Collections.Generic;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using Communication.Galaxie.Model.Parser;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class KaraokeGetPartyMixesByIdsParser : ProtoParser<KaraokeGetPartyMixesByIdsResponse>
	{
		protected override DataModel Parse(KaraokeGetPartyMixesByIdsResponse response)
		{
			KaraokePartyMixList karaokePartyMixList = new KaraokePartyMixList();
			List<GKaraokePartyMix> partyMixes = response.party_mixes;
			KaraokePartyMixParser parser = new KaraokePartyMixParser();
			// Mixes keep response order; an empty list gives an empty result.
			foreach (GKaraokePartyMix partyMix in partyMixes)
			{
				karaokePartyMixList.KaraokePartyMixes.Add(parser.Parse(partyMix));
			}
			return karaokePartyMixList;
		}
	}
}
