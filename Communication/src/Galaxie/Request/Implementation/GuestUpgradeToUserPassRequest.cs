/*
 * Upgrades a guest session to a user name and password account. GetData sends the credentials,
 * terms acceptance and supported features with the session token, and asks for the profile list
 * with profile data. It is marked Session-sequential like the other upgrades.
 */
using System.Net.Http;
using System.Collections.Generic;
using System.Linq;
using System;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GuestUpgradeToUserPassRequest : BaseRequest
  {
    public virtual bool AcceptTerms { private get; set; }

    public virtual string Password { private get; set; }
    
    public virtual IEnumerable<Feature> SupportedFeatures { private get; set; }

    public virtual string UserName { private get; set; }

    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GuestUpgradeToUserPass"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.Session; }
    }

    public override IExtensible GetData()
    {
            // The credentials are copied as set, with no checks here.
            var lRequest =
              new com.cyrodor.galaxie.api.proto.GuestUpgradeToUserPassRequest
              {
                session_token    = Token,
                user_name        = UserName,
                password         = Password,
                get_profile_list = true,
                accept_terms     = AcceptTerms
              };
      
      lRequest.data_option.Add(GDataOption.Enum.GProfile);
      
      // Features are optional: null sends none, and each given value is converted by
      // ProtobufUtil.ToProtoFeature.
      if (SupportedFeatures != null)
      {
        lRequest.features.AddRange(SupportedFeatures.Select(value => ProtobufUtil.ToProtoFeature(value)));
      }
      
      return lRequest;
    }
  }
}
