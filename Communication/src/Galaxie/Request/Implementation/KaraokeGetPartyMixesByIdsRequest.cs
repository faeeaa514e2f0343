/*
 * Builds the KaraokeGetPartyMixesByIds proto request from a list of party mix ids and two separate
 * sets of data options, one for songs and one for party mixes. Each optional input is skipped when
 * it is null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Communication.Galaxie.Request.Implementation;

internal class KaraokeGetPartyMixesByIdsRequest  : BaseRequest
{
    public override Exclusivity Exclusivity => Exclusivity.None;
    public override string Path => "KaraokeGetPartyMixesByIds";
    public override SequentialType SequentialType => SequentialType.NotSequential;
    public IEnumerable<DataOption>? KaraokeSongDataOptions { get; set; }
    public IEnumerable<DataOption>? PartyMixDataOptions { get; set; }
    public IList<string>? PartyMixIds { get; set; }

    public override ProtoBuf.IExtensible GetData()
    {
        var request = new com.cyrodor.galaxie.api.proto.KaraokeGetPartyMixesByIdsRequest
        {
            session_token = Token    
        };
        // Ids are copied in list order, and a null list sends a request with no ids.
        if (PartyMixIds != null)
        {
            request.ids.AddRange(PartyMixIds);
        }
        // Song data options and party mix data options go to separate repeated fields, so swapping
        // the two properties changes which proto field receives them.
        if (KaraokeSongDataOptions != null)
        {
            var protoOptions = KaraokeSongDataOptions.Select(value => value.ToProtoDataOption());
            request.karaoke_song_data_option.AddRange(protoOptions);
        }

        if (PartyMixDataOptions != null)
        {
            var protoOptions = PartyMixDataOptions.Select(value => value.ToProtoDataOption());
            request.karaoke_party_mix_data_option.AddRange(protoOptions);
        }

        return request;
    }
}
