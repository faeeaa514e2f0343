/*
 * Builds a KaraokeGetSongQueueLimitRequest that carries only the session token; the request class
 * itself takes no parameters.
 */
namespace Communication.Galaxie.Request.Implementation;

internal class KaraokeGetSongQueueLimit : BaseRequest
{
    public override Exclusivity Exclusivity => Exclusivity.None;
    public override string Path => "KaraokeGetSongQueueLimit";
    public override SequentialType SequentialType => SequentialType.NotSequential;

    public override ProtoBuf.IExtensible GetData()
    {
        var request = new com.cyrodor.galaxie.api.proto.KaraokeGetSongQueueLimitRequest
        {
            session_token = Token
        };

        return request;
    }
}
