/*
 * Parses the answer to upgrading a guest to an Apple account into a GuestUpgradeAppleAnswer,
 * combining the session parsed with the held user preferences and time provider and the account
 * action the server reports.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using Communication.Galaxie.Model.Parser;
using Cyrodor.UI.Core.API.Utils.Time;
using Cyrodor.UI.Core.API.Utils;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class GuestUpgradeToAppleParser : ProtoParser<GuestUpgradeToAppleResponse>
	{
		private readonly ISystemTimeProvider timeProvider;
		private readonly IUserPreference userPreference;

		public GuestUpgradeToAppleParser(IUserPreference userPreference, ISystemTimeProvider timeProvider)
		{
			// A null dependency throws here, so Parse can rely on both being set.
			this.timeProvider = timeProvider ?? throw new ArgumentNullException("timeProvider");
			this.userPreference = userPreference ?? throw new ArgumentNullException("userPreference");
		}

		protected override DataModel Parse(GuestUpgradeToAppleResponse response)
		{
			// The session parser is named in full so it is not confused with the Session property
			// set in this initializer.
			GuestUpgradeAppleAnswer model = new GuestUpgradeAppleAnswer
			{
				Session = new Communication.Galaxie.Model.Parser.Session(userPreference, timeProvider).Parse(response.session),
				AccountAction = response.account_action
			};
			return model;
		}
	}
}
