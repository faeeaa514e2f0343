/*
 * Device login variant that carries no credentials; it only sets an empty user-device block.
 */
using com.cyrodor.galaxie.api.proto;

namespace Communication.Galaxie.Request.Parameters
{
	internal class LogOnUserDeviceParameter : LogOnParameter
	{
		public override void FillProto(ref LoginRequest proto)
		{
			proto.user_device_login_parameters = new GUserDeviceLoginParameters();
		}
	}
}
