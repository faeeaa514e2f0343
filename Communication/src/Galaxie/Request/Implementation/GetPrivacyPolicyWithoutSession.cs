/*
 * Fetches the privacy policy without a session. IsSessionDependant is overridden to false, and the
 * message sends product name, language code and platform in place of a session token.
 */
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetPrivacyPolicyWithoutSession : BaseRequest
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
      get { return "GetPrivacyPolicyWithoutSession"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      // No session_token is set, in line with IsSessionDependant being false. The platform is
      // converted by ProtobufUtil.ToProtoPlatform.
      var request = new GetPrivacyPolicyWithoutSessionRequest
      {
        product_name = this.Product,
        language_code = this.Language,
        platform = ProtobufUtil.ToProtoPlatform(this.Platform)
      };

      return request;
    }
  }
}
