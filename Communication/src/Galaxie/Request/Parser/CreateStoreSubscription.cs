/*
 * Parses the answer to a store subscription creation: only its session is used, which goes to the
 * Session parser built from the held user preferences and time provider.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model.Parser;
using Cyrodor.UI.Core.API.Utils.Time;
using Cyrodor.UI.Core.API.Utils;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class CreateStoreSubscription : ProtoParser<CreateStoreSubscriptionResponse>
	{
		private readonly ISystemTimeProvider timeProvider;
		private readonly IUserPreference userPreference;

		public CreateStoreSubscription(IUserPreference userPreference, ISystemTimeProvider timeProvider)
		{
			// A null dependency throws ArgumentNullException here, before any response is parsed.
			this.timeProvider = timeProvider ?? throw new ArgumentNullException("timeProvider");
			this.userPreference = userPreference ?? throw new ArgumentNullException("userPreference");
		}

		protected override DataModel Parse(CreateStoreSubscriptionResponse response)
		{
			// The whole result is the parsed session; the rest of the response is not read.
			GSession response2 = response.session;
			return new Session(userPreference, timeProvider).Parse(response2);
		}
	}
}
