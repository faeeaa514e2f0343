/*
 * Wraps the terms and conditions text from the response in a Content model, with no other
 * processing.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class GetTermsAndConditions : ProtoParser<GetTermsAndConditionsResponse>
	{
		protected override DataModel Parse(GetTermsAndConditionsResponse response)
		{
			Content model = new Content
			{
				Data = response.content
			};
			return model;
		}
	}
}
