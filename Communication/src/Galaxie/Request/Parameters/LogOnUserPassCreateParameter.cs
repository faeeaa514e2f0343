/*
 * Login variant for creating an account: FillProto copies the email, username and password into a
 * new user-pass-create block, replacing any block already set there.
 */
using com.cyrodor.galaxie.api.proto;

namespace Communication.Galaxie.Request.Parameters
{
	internal class LogOnUserPassCreateParameter : LogOnParameter
	{
		public string Email
		{
			get;
			set;
		}

		public string Password
		{
			get;
			set;
		}

		public string Username
		{
			get;
			set;
		}

		public override void FillProto(ref LoginRequest proto)
		{
			proto.user_pass_create_parameters = new GUserPassCreateLoginParameters
			{
				email = Email,
				username = Username,
				password = Password
			};
		}
	}
}
