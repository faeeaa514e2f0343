/*
 * Carries the terms flag, user name and password for a user-and-password guest upgrade, and copies
 * all three onto the upgrade request proto.
 */
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
    internal class GuestUpgradeToUserPassParameter
    {
        public virtual bool AcceptTerms { get; set; }

        /// <summary>
        /// User name and password have private getters, so only FillProto reads them back.
        /// </summary>
        public virtual string UserName { private get; set; }

        public virtual string Password { private get; set; }

        public void FillProto(ref GuestUpgradeToUserPassRequest proto)
        {
            proto.accept_terms = AcceptTerms;
            proto.user_name = UserName;
            proto.password = Password;
        }
    }
}
