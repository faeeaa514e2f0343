/*
 * Builds an unsequenced GetPrivacyPolicy request that carries only the session token.
 */
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetPrivacyPolicy : BaseRequest
  {
    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GetPrivacyPolicy"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      return new GetPrivacyPolicyRequest
      {
        session_token  = Token
      };
    }
  }
}
