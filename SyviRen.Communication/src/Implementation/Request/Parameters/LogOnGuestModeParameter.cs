/*
 * Guest-mode variant of the log-on parameter: FillProto gives the login request a new guest-mode
 * block that holds only the unique guest ID.
 */
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
    internal class LogOnGuestModeParameter : LogOnParameter
    {
        /// <summary>
        /// Unique guest ID.
        /// </summary>
        public string UniqueGuestID { set; get; }

        public override void FillProto(ref LoginRequest proto)
        {
            proto.guest_mode_login_parameters = new GGuestModeLoginParameters
            {
                unique_guest_id = UniqueGuestID
            };
        }
    }
}
