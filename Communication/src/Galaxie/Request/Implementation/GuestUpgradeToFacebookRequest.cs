/*
 * Upgrades a guest session to a Facebook-linked account. It sends the Facebook access token, terms
 * acceptance and supported features with the session token, and asks for the profile list with
 * profile data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GuestUpgradeToFacebookRequest : BaseRequest
  {
    public virtual bool AcceptTerms { private get; set; }

    public virtual string AccessToken { private get; set; }

    public virtual IEnumerable<Feature> SupportedFeatures { private get; set; }

    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GuestUpgradeToFacebook"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.Session; }
    }

    public override IExtensible GetData()
    {
            var lRequest =
              new com.cyrodor.galaxie.api.proto.GuestUpgradeToFacebookRequest
              {
                session_token    = Token,
                get_profile_list = true,
                access_token     = AccessToken,
                accept_terms     = AcceptTerms
              };
      
      lRequest.data_option.Add(GDataOption.Enum.GProfile);
      
      // A null SupportedFeatures is skipped. Otherwise every feature is converted through
      // ProtobufUtil.ToProtoFeature in enumeration order.
      if (SupportedFeatures != null)
      {
        lRequest.features.AddRange(SupportedFeatures.Select(value => ProtobufUtil.ToProtoFeature(value)));
      }
      
      return lRequest;
    }
  }
}
