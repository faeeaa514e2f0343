/*
 * Apple login variant: FillProto replaces the login request's Apple block with one carrying only
 * the stored authorization code.
 */
using com.cyrodor.galaxie.api.proto;

namespace Communication.Galaxie.Request.Parameters
{
	internal class LogOnAppleParameter : LogOnParameter
	{
		public string AuthorizationCode
		{
			get;
			set;
		}

		public override void FillProto(ref LoginRequest proto)
		{
			proto.apple_parameters = new GAppleLoginParameters
			{
				authorization_code = AuthorizationCode
			};
		}
	}
}
