/*
 * Builds an unsequenced GetTermsAndConditions request holding only the session token.
 */
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetTermsAndConditions : BaseRequest
  {
    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GetTermsAndConditions"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      return new GetTermsAndConditionsRequest
             {
             session_token = Token
             };
    }
  }
}
