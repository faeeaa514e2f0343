/*
 * Builds the SendMarketingCommunicationPreferences request, which sends the caller's mailing-list
 * subscription choices with the session token. It also asks for the profile list and the
 * subscription info in the response. It retries on communication errors and is sequenced per
 * session. OnReset clears the choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
  internal class SendMarketingCommunicationPreferences : BaseRequest
  {
    private static readonly Uri PATH = new Uri("SendMarketingCommunicationPreferences", UriKind.Relative);

    /// <summary>
    /// Retry.CommunicationError is set here, unlike the default left by other requests that do not
    /// assign RetryOn.
    /// </summary>
    public SendMarketingCommunicationPreferences(IParserFactory parserFactory, IErrorParser errorParser) : base(parserFactory, errorParser) => this.RetryOn = Retry.CommunicationError;

    public virtual IEnumerable<MailingListInfo> MailingListInfos { private get; set; }

    public override Exclusivity GetExclusivity() => Exclusivity.None;

    public override RequestType GetRequestType() => RequestType.SendMarketingCommunicationPreferences;

    /// <summary>
    /// Session sequencing orders this request with other session-sequenced requests instead of
    /// letting it run freely.
    /// </summary>
    public override SequentialType GetSequentialType() => SequentialType.Session;

    protected override IExtensible GetData()
    {
      com.cyrodor.galaxie.api.proto.SendMarketingCommunicationPreferencesRequest marketingCommunicationPreferencesRequest = new com.cyrodor.galaxie.api.proto.SendMarketingCommunicationPreferencesRequest()
      {
        get_profile_list = true,
        session_token = this.Token
      };
      // Requests the marketing subscription info back in the response alongside the profile list.
      marketingCommunicationPreferencesRequest.data_option.Add(GDataOption.Enum.data_option_marketing_mailing_list_subcription_info);
      // With MailingListInfos null, which is the state after OnReset, the request is sent without
      // any subscription entries. Each entry is converted through ProtobufUtil when GetData runs,
      // not when the property is set.
      if (this.MailingListInfos != null)
        marketingCommunicationPreferencesRequest.marketing_mailing_list_subcription_info.AddRange(this.MailingListInfos.Select(value => ProtobufUtil.ToProtoMailingListInfo(value)));
      return (IExtensible) marketingCommunicationPreferencesRequest;
    }

    protected override Uri GetPath() => PATH;

    protected override bool IsSecurised() => false;

    protected override void OnReset() => this.MailingListInfos = (IEnumerable<MailingListInfo>) null;
  }
}
