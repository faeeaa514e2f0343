/*
 * Ignores the password reset answer and returns one shared empty model on every call.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class ResetPassword : ProtoParser<UserForgotPasswordResponse>
	{
		private static readonly DataModel EMPTY_MODEL = new DataModel();

		protected override DataModel Parse(UserForgotPasswordResponse response)
		{
			return EMPTY_MODEL;
		}
	}
}
