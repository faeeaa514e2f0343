/*
 * Turns a log-on refresh answer into a session model by the same path as a log-on: the base
 * deserializes and logs the message, and Parse converts just its session field.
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
	/// Parses a log-on refresh into a new session; both dependencies are required at construction.
	/// </summary>
	internal class LoginRefresh : ProtoParser<LoginRefreshResponse>
	{
		private readonly ISystemTimeProvider timeProvider;
		private readonly IUserPreference userPreference;

		public LoginRefresh(IUserPreference userPreference, ISystemTimeProvider timeProvider)
		{
			this.timeProvider = timeProvider ?? throw new ArgumentNullException("timeProvider");
			this.userPreference = userPreference ?? throw new ArgumentNullException("userPreference");
		}

		protected override DataModel Parse(LoginRefreshResponse response)
		{
			// Each call builds its own Session parser from the stored dependencies, so no parser
			// instance is shared between refreshes.
			return new Session(userPreference, timeProvider).Parse(response.session);
		}
	}
}
