/*
 * Builds an unsequenced GetFaq request that holds only the session token.
 */
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetFaqRequest : BaseRequest
  {
    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GetFaq"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      // Fully qualified because this class has the same name as the proto type.
      return new com.cyrodor.galaxie.api.proto.GetFaqRequest
      {
              session_token  = Token
      };
    }
  }
}
