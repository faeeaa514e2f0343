/*
 * Wraps the privacy policy text from the response in a Content model, with no other processing.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class GetPrivacyPolicy : ProtoParser<GetPrivacyPolicyResponse>
	{
		protected override DataModel Parse(GetPrivacyPolicyResponse response)
		{
			Content model = new Content
			{
				Data = response.content
			};
			return model;
		}
	}
}
