/*
 * Reads the communication preference center URL from the answer into a UserPreferenceCenterData
 * model.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class GetCommunicationPreferenceCenterUrl : ProtoParser<GetCommunicationPreferenceCenterUrlResponse>
	{
		protected override DataModel Parse(GetCommunicationPreferenceCenterUrlResponse response)
		{
			UserPreferenceCenterData preferenceCenterData = new UserPreferenceCenterData();
			// If the server did not mark the URL as specified, Url keeps its default value instead
			// of taking the field's value.
			if (response.communication_preference_center_urlSpecified)
			{
				preferenceCenterData.Url = response.communication_preference_center_url;
			}
			return preferenceCenterData;
		}
	}
}
