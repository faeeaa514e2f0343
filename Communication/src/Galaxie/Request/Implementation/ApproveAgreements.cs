/*
 * Builds the request for the ApproveAgreements path from the session token and asks for the
 * profile list in the reply. It claims no exclusivity and is marked Session-sequential.
 */
using System;
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class ApproveAgreements : BaseRequest
  {
    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "ApproveAgreements"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.Session; }
    }

    public override IExtensible GetData()
    {
      var lRequest =
          new ApproveAgreementsRequest
          {
            get_profile_list = true,
            session_token = Token
          };
      
      // The GProfile data option is added on top of get_profile_list; the guest upgrade requests
      // pair the same two settings.
      lRequest.data_option.Add(GDataOption.Enum.GProfile);
      return lRequest;
    }
  }
}
