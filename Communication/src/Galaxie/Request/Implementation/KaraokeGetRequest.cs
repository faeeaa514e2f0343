/*
 * Builds the KaraokeGet proto request from the session token, the requested song ids in
 * karaoke_id, and any data options converted through ToProtoDataOption.
 */
using System.Collections.Generic;
using System.Linq;

namespace Communication.Galaxie.Request.Implementation;

internal class KaraokeGetRequest  : BaseRequest
{
    public override Exclusivity Exclusivity => Exclusivity.None;
    public override string Path => "KaraokeGet";
    public override SequentialType SequentialType => SequentialType.NotSequential;
    public IEnumerable<DataOption>? DataOptions { get; set; }
    public IList<string>? KaraokeSongIdList { get; set; }
    public override ProtoBuf.IExtensible GetData()
    {
        var request = new com.cyrodor.galaxie.api.proto.KaraokeGetRequest
        {
            session_token = Token
        };
        // Both lists are optional. A null KaraokeSongIdList or DataOptions leaves the matching
        // repeated field empty.
        if (KaraokeSongIdList != null)
        {
            request.karaoke_id.AddRange(KaraokeSongIdList);
        }
        if (DataOptions != null)
        {
            var protoOptions = DataOptions.Select(value => value.ToProtoDataOption());
            request.data_option.AddRange(protoOptions);
        }

        return request;
    }
}
