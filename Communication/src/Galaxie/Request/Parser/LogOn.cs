/*
 * Turns a log-on answer into a session model: the ProtoParser base deserializes and logs the
 * LoginResponse, then calls Parse, which passes only its session field to a new Session parser.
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
	/// Parses a log-on response into a session; both dependencies are required and checked at
	/// construction.
	/// </summary>
	internal class LogOn : ProtoParser<LoginResponse>
	{
		private readonly ISystemTimeProvider timeProvider;
		private readonly IUserPreference userPreference;

		public LogOn(IUserPreference userPreference, ISystemTimeProvider timeProvider)
		{
			// The time provider is checked first, so if both arguments are null the exception
			// names timeProvider.
			this.timeProvider = timeProvider ?? throw new ArgumentNullException("timeProvider");
			this.userPreference = userPreference ?? throw new ArgumentNullException("userPreference");
		}

		protected override DataModel Parse(LoginResponse response)
		{
			return new Session(userPreference, timeProvider).Parse(response.session);
		}
	}
}
