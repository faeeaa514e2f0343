/*
 * Fetches the terms and conditions without a session. IsSessionDependant is false, and the request
 * carries product name, language code and platform in place of a token.
 */
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetTermsAndConditionsWithoutSession : BaseRequest
  {
    public virtual string Language { private get; set; }

    public virtual PlatformType Platform { private get; set; }

    public virtual string Product { private get; set; }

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
      get { return "GetTermsAndConditionsWithoutSession"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      // No session_token is set, matching IsSessionDependant. The platform goes through
      // ProtobufUtil.ToProtoPlatform, as in the privacy policy variant.
      var request = new GetTermsAndConditionsWithoutSessionRequest
      {
        product_name = this.Product,
        language_code = this.Language,
        platform = ProtobufUtil.ToProtoPlatform(this.Platform)
      };

      return request;
    }
  }
}
