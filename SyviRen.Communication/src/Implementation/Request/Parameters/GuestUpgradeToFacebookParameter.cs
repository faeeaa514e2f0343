/*
 * Carries the terms flag and access token for a Facebook guest upgrade, and copies both onto the
 * upgrade request proto.
 */
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
    internal class GuestUpgradeToFacebookParameter
    {
		public virtual bool AcceptTerms { get; set; }

        public virtual string AccessToken { get; set; }

        public void FillProto(ref GuestUpgradeToFacebookRequest proto)
        {
            proto.accept_terms = AcceptTerms;
            proto.access_token = AccessToken;
        }
    }
}
