/*
 * Parses the answer to an agreement approval by passing its session to the Session parser, which
 * needs the user preferences and time provider that this class holds.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model.Parser;
using Cyrodor.UI.Core.API.Utils.Time;
using Cyrodor.UI.Core.API.Utils;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class ApproveAgreements : ProtoParser<ApproveAgreementsResponse>
	{
		private readonly ISystemTimeProvider timeProvider;
		private readonly IUserPreference userPreference;

		public ApproveAgreements(IUserPreference userPreference, ISystemTimeProvider timeProvider)
		{
			// Both dependencies are checked here, so a missing one fails at construction instead
			// of on the first parse.
			this.timeProvider = timeProvider ?? throw new ArgumentNullException("timeProvider");
			this.userPreference = userPreference ?? throw new ArgumentNullException("userPreference");
		}

		protected override DataModel Parse(ApproveAgreementsResponse response)
		{
			return new Session(userPreference, timeProvider).Parse(response.session);
		}
	}
}
