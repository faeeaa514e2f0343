/*
 * Asks the GetCommunicationPreferenceCenterUrl path for a URL in one unsequenced request carrying
 * the session token and the caller's BackUrl.
 */
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetCommunicationPreferenceCenterUrl : BaseRequest
  {
    /// <summary>
    /// Write-only and copied as back_url. It stays null if the caller never sets it.
    /// </summary>
    public virtual string BackUrl { private get; set; }

    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GetCommunicationPreferenceCenterUrl"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      return new GetCommunicationPreferenceCenterUrlRequest
      {
              session_token  = Token,
              back_url       = BackUrl
      };
    }
  }
}
