/*
 * User-device variant of the log-on parameter; it carries no data and only sets an empty
 * user-device block.
 */
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
    internal class LogOnUserDeviceParameter : LogOnParameter
    {
        public override void FillProto(ref LoginRequest proto)
        {
            proto.user_device_login_parameters = new GUserDeviceLoginParameters();
        }
    }
}
