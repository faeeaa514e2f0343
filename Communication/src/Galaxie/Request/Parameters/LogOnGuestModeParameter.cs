/*
 * Guest login variant: FillProto replaces the login request's guest-mode block with one carrying
 * only the stored unique guest ID.
 */
using com.cyrodor.galaxie.api.proto;

namespace Communication.Galaxie.Request.Parameters
{
	internal class LogOnGuestModeParameter : LogOnParameter
	{
		public string UniqueGuestID
		{
			get;
			set;
		}

		public override void FillProto(ref LoginRequest proto)
		{
			proto.guest_mode_login_parameters = new GGuestModeLoginParameters
			{
				unique_guest_id = UniqueGuestID
			};
		}
	}
}
