/*
 * Facebook variant of the log-on parameter: FillProto gives the login request a new Facebook block
 * that holds only the access token.
 */
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
    internal class LogOnFacebookParameter : LogOnParameter
    {
        /// <summary>
        /// Facebook access token.
        /// </summary>
        public string AccessToken { set; get; }

        public override void FillProto(ref LoginRequest proto)
        {
            proto.facebook_parameters = new GFacebookLoginParameters
            {
                access_token = AccessToken
            };
        }
    }
}
