/*
 * Turns the answer to sending mailing preferences into a session model: ProtoParser deserializes
 * and logs the response, and Parse reads only its session field, which a new Session parser
 * converts with the stored dependencies.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model.Parser;
using Cyrodor.UI.Core.API.Utils.Time;
using Cyrodor.UI.Core.API.Utils;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	/// <summary>
	/// The response to sending mailing preferences returns a refreshed session; both dependencies
	/// are required at construction.
	/// </summary>
	internal class SendMarketingCommunicationPreferences : ProtoParser<SendMarketingCommunicationPreferencesResponse>
	{
		private readonly ISystemTimeProvider timeProvider;
		private readonly IUserPreference userPreference;

		public SendMarketingCommunicationPreferences(IUserPreference userPreference, ISystemTimeProvider timeProvider)
		{
			// The null checks run timeProvider first, then userPreference, so a call with both
			// null reports timeProvider.
			this.timeProvider = timeProvider ?? throw new ArgumentNullException("timeProvider");
			this.userPreference = userPreference ?? throw new ArgumentNullException("userPreference");
		}

		protected override DataModel Parse(SendMarketingCommunicationPreferencesResponse response)
		{
			return new Session(userPreference, timeProvider).Parse(response.session);
		}
	}
}
