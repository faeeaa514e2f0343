/*
 * Builds an unsequenced GetContactUsCategories request that holds nothing but the session token.
 */
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetContactUsCategories : BaseRequest
  {
    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GetContactUsCategories"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      return new GetContactUsCategoriesRequest
      {
        session_token  = Token
      };
    }
  }
}
