/*
 * Turns the karaoke songs in the answer into a KaraokeSongList; a null response gives an empty
 * list.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using Communication.Galaxie.Model.Parser;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class KaraokeGetParser : ProtoParser<KaraokeGetResponse>
	{
		protected override DataModel Parse(KaraokeGetResponse response)
		{
			KaraokeSongList model = new KaraokeSongList();
			if (response != null)
			{
				global::Communication.Galaxie.Model.Parser.KaraokeSongParser parser = new global::Communication.Galaxie.Model.Parser.KaraokeSongParser();
				foreach (GKaraoke song in response.karaoke)
				{
					// Songs flagged info_not_available are added as null, so each entry keeps its
					// response position and readers of KaraokeSongs must allow nulls.
					model.KaraokeSongs.Add(song.info_not_available ? null : parser.Parse(song));
				}
			}
			return model;
		}
	}
}
