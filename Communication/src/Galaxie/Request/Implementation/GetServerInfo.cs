/*
 * Requests server info with an empty message and no session. IsSessionDependant is false and no
 * session token is set.
 */
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetServerInfo : BaseRequest
  {
    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override bool IsSessionDependant
    {
      get { return false; }
    }

    public override string Path
    {
      get { return "GetServerInfo"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      // No fields are set, so the path alone selects the call.
      return new GetServerInfoRequest
      {
      };
    }
  }
}
