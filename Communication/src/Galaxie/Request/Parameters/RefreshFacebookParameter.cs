
/*
 * Facebook variant of the refresh parameter. FillProto puts the access token into the
 * facebook_parameters of a LoginRefreshRequest, replacing any value set earlier.
 */
namespace Communication.Galaxie.Request.Parameters
{
  internal class RefreshFacebookParameter : RefreshParameter
  {
#region User Properties
    public string AccessToken { get; set; }
#endregion User Properties

#region User Methods
    public override void FillProto(ref com.cyrodor.galaxie.api.proto.LoginRefreshRequest proto)
    {
      proto.facebook_parameters = new com.cyrodor.galaxie.api.proto.GFacebookRefreshParameters()
                                  {
                                    access_token = AccessToken
                                  };
    }
#endregion User Methods
  }
}
