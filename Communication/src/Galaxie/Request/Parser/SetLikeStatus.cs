/*
 * Ignores the like status answer and returns one shared empty model on every call.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class SetLikeStatus : ProtoParser<SetLikeStatusResponse>
	{
		private static readonly DataModel EMPTY_MODEL = new DataModel();

		protected override DataModel Parse(SetLikeStatusResponse response)
		{
			return EMPTY_MODEL;
		}
	}
}
