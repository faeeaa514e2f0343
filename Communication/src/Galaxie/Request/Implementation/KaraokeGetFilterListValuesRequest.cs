/*
 * Builds a KaraokeGetFilterListValues proto request that carries only the session token and asks
 * for the values of three filter lists in one call.
 */
using System;
using com.cyrodor.galaxie.api.proto;

namespace Communication.Galaxie.Request.Implementation;

internal class KaraokeGetFilterListValuesRequest : BaseRequest
{
    public override Exclusivity Exclusivity => Exclusivity.None;
    public override string Path => "KaraokeGetFilterListValues";
    public override SequentialType SequentialType => SequentialType.NotSequential;

    public override ProtoBuf.IExtensible GetData()
    {
        var request = new com.cyrodor.galaxie.api.proto.KaraokeGetFilterListValuesRequest
        {
            session_token = Token
        };

        // The three list types are appended in the order genre, era, language; removing one of
        // these lines means that list type is no longer requested.
        request.list_type.Add(com.cyrodor.galaxie.api.proto.KaraokeGetFilterListValuesRequest.GListType.Enum.KaraokeGenre);
        request.list_type.Add(com.cyrodor.galaxie.api.proto.KaraokeGetFilterListValuesRequest.GListType.Enum.KaraokeEra);
        request.list_type.Add(com.cyrodor.galaxie.api.proto.KaraokeGetFilterListValuesRequest.GListType.Enum.KaraokeLanguage);
        return request;
    }
}
