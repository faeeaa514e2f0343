/*
 * Sends an unsequenced DeleteProfileVideoPlaylistTuneHistory request that carries only the session
 * token.
 */
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class DeleteProfileVideoPlaylistTuneHistoryRequest : BaseRequest
  {
    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "DeleteProfileVideoPlaylistTuneHistory"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      // Fully qualified because this class has the same name as the proto message type it builds.
      var lRequest =
          new com.cyrodor.galaxie.api.proto.DeleteProfileVideoPlaylistTuneHistoryRequest
          {
              session_token = Token
          };
      return lRequest;
    }
  }
}
