/*
 * Upgrades a guest session to an Apple-linked account. GetData sends the session token, the Apple
 * access token, terms acceptance and any supported features, and asks for the profile list with
 * profile data. Unlike the Facebook and user/password variants, it sets RetryType to None in its
 * constructor and lets callers read AcceptTerms.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Linq;
using System;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GuestUpgradeToAppleRequest : BaseRequest
  {
    public GuestUpgradeToAppleRequest()
    {
      // Retries are off by default for this request. A caller that sets RetryType after
      // construction still overrides it.
      RetryType = RetryType.None;
    }
    
    public virtual bool AcceptTerms { get; set; }

    public virtual string AccessToken { private get; set; }

    public virtual IEnumerable<Feature> SupportedFeatures { private get; set; }

    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GuestUpgradeToApple"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.Session; }
    }

    public override IExtensible GetData()
    {
            var request = new com.cyrodor.galaxie.api.proto.GuestUpgradeToAppleRequest
                          {
                            session_token    = Token,
                            get_profile_list = true,
                            access_token     = AccessToken,
                            accept_terms     = AcceptTerms
                          };
      
      // The GProfile data option goes with get_profile_list, as in the other upgrade requests.
      request.data_option.Add(GDataOption.Enum.GProfile);
      
      // A null SupportedFeatures sends no features. Otherwise each value is converted by
      // ProtobufUtil.ToProtoFeature and appended in order.
      if (SupportedFeatures != null)
      {
        request.features.AddRange(SupportedFeatures.Select(value => ProtobufUtil.ToProtoFeature(value)));
      }
      
      return request;
    }
  }
}
