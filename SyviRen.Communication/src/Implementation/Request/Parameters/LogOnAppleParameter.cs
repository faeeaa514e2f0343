/*
 * Apple variant of the log-on parameter: FillProto gives the login request a new Apple block that
 * holds only the authorization code.
 */
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
    internal class LogOnAppleParameter : LogOnParameter
    {
        /// <summary>
        /// Authorization code.
        /// </summary>
        public string AuthorizationCode { set; get; }

        public override void FillProto(ref LoginRequest proto)
        {
            proto.apple_parameters = new GAppleLoginParameters
            {
                authorization_code = AuthorizationCode
            };
        }
    }
}
