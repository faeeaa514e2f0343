/*
 * Facebook login variant: FillProto replaces the login request's Facebook block with one carrying
 * only the stored access token.
 */
using com.cyrodor.galaxie.api.proto;

namespace Communication.Galaxie.Request.Parameters
{
	internal class LogOnFacebookParameter : LogOnParameter
	{
		public string AccessToken
		{
			get;
			set;
		}

		public override void FillProto(ref LoginRequest proto)
		{
			proto.facebook_parameters = new GFacebookLoginParameters
			{
				access_token = AccessToken
			};
		}
	}
}
