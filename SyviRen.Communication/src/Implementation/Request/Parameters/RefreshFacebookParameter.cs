/*
 * Facebook variant of the refresh parameter: FillProto gives the login refresh request a new
 * Facebook block that holds only the access token, replacing any earlier block.
 */
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
    internal class RefreshFacebookParameter : RefreshParameter
    {
        /// <summary>
        /// Facebook access token.
        /// </summary>
        public string AccessToken { set; get; }

        public override void FillProto(ref LoginRefreshRequest proto)
        {
            proto.facebook_parameters = new GFacebookRefreshParameters
            {
                access_token = AccessToken
            };
        }
    }
}
