/*
 * Carries the terms flag and access token for an Apple guest upgrade, and copies both onto the
 * upgrade request proto.
 */
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
    internal class GuestUpgradeToAppleParameter
    {
        public virtual bool AcceptTerms { get; set; }

        /// <summary>
        /// Settable from outside but readable only inside the class, so FillProto is the only
        /// reader.
        /// </summary>
        public virtual string AccessToken { private get; set; }

        public void FillProto(ref GuestUpgradeToAppleRequest proto)
        {
            proto.accept_terms = AcceptTerms;
            proto.access_token = AccessToken;
        }
    }
}
