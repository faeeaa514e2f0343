/*
 * Parses the answer to upgrading a guest to a username and password account; only the session is
 * used, parsed with the held user preferences and time provider.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model.Parser;
using Cyrodor.UI.Core.API.Utils.Time;
using Cyrodor.UI.Core.API.Utils;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class GuestUpgradeToUserPassParser : ProtoParser<GuestUpgradeToUserPassResponse>
	{
		private readonly ISystemTimeProvider timeProvider;
		private readonly IUserPreference userPreference;

		public GuestUpgradeToUserPassParser(IUserPreference userPreference, ISystemTimeProvider timeProvider)
		{
			// A null dependency throws ArgumentNullException at construction, not during parsing.
			this.timeProvider = timeProvider ?? throw new ArgumentNullException("timeProvider");
			this.userPreference = userPreference ?? throw new ArgumentNullException("userPreference");
		}

		protected override DataModel Parse(GuestUpgradeToUserPassResponse response)
		{
			return new Session(userPreference, timeProvider).Parse(response.session);
		}
	}
}
