/*
 * Wraps the FAQ text from the response in a Content model, with no further processing.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class GetFaqParser : ProtoParser<GetFaqResponse>
	{
		protected override DataModel Parse(GetFaqResponse response)
		{
			Content model = new Content
			{
				Data = response.content
			};
			return model;
		}
	}
}
