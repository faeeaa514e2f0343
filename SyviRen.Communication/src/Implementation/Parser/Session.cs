/*
 * Builds the model Session from a proto session, using one reading of the injected clock. Expiry
 * is that time plus the server duration, and ExpirySoon is that time plus half the duration.
 * Optional fields are copied only when flagged present, session flags are OR-ed together, and a
 * SessionInfo summary is filled before the account is parsed. Each feature then either sets an
 * account setting (payment group, ads preroll or honeymoon period) or joins the account's feature
 * list, and every feature name goes into SessionInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.Implementation.Request;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;

namespace SyviRen.Communication.Implementation.Parser
{
	internal class Session
	{
		private readonly ISystemTimeProvider timeProvider;
		private readonly IUserPreference userPreference;

		/// <summary>
		/// Both dependencies are required, and a null throws at construction; the same pair is
		/// passed on to each Session model built.
		/// </summary>
		public Session(IUserPreference userPreference, ISystemTimeProvider timeProvider)
		{
			this.userPreference = userPreference ?? throw new ArgumentNullException(nameof(userPreference));
			this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
		}

		public virtual API.Model.Session Parse(GSession proto)
		{
			// Reading the clock once gives both times the same base: duration_ms 3600000 at 12:00
			// gives Expiry 13:00 and ExpirySoon 12:30, and dividing by 2.0 keeps half milliseconds
			// for odd durations.
			DateTime sessionStart = timeProvider.Now();
			var session = new API.Model.Session(userPreference, timeProvider) {
				Token = proto.token,
				Expiry = sessionStart.AddMilliseconds(proto.duration_ms),
				ExpirySoon = sessionStart.AddMilliseconds(proto.duration_ms / 2.0),
			};

			if (proto.rovi_metadata_availableSpecified) {
				session.IsMetadataAvailable = proto.rovi_metadata_available;
			}

			// Each mapped flag is OR-ed in, so a repeated flag changes nothing.
			foreach (GSessionFlag.Enum flag in proto.flag) {
				session.SessionProperties |= flag.ToGalaxieSessionFlag ();
			}

			if (proto.previous_subscription_planSpecified) {
				session.PreviousSubscriptionPlan = proto.previous_subscription_plan.ToGalaxieSubscriptionPlan();
			}

			if (proto.response_flagSpecified) {
				session.ResponseError = proto.response_flag.ToGalaxieResponseFlag ();
			}

			if (proto.current_login_sourceSpecified) {
				session.LogOnType = proto.current_login_source.ToGalaxieLogOnType ();
			}

			// proto.account and its subscription are read without null checks, so the message must
			// carry them.
			session.SessionInfo = new SessionInfo {
				LoginIdentityId = proto.login_identity_id,
				LoginIdentityType = proto.login_identity_type,
				OperatorId = proto.account.operator_id,
				SubscriptionPlan = proto.account.subscription.plan.ToString (),
				SubscriptionType = proto.account.subscription.type.ToString (),
				Suid = proto.suid
			};

			// The account must exist before the feature loop writes into it; both periods keep
			// their defaults unless a feature overrides them.
			session.Account = new Account().Parse(proto.account);

			if (proto.features != null) {
				List<Feature> features = new List<Feature>();
				var featureTags = new List<string>(proto.features.Count);

				// Users can enroll to multiple features at the same time.
				// The server will add the correct feature tags, based on the user subscriptions, during the session request.
				// Note that each feature enrollment has it's own custom tag values. Example: "AdsPrerollPeriod" with
				// several possible "minutes" and "milliseconds"tag values.

				// Process each fature info
				foreach (GFeature feature in proto.features){
					featureTags.Add(feature.name);
					Feature pbFeature = feature.ToSKFeature();

					switch (pbFeature) {
					case Feature.KaraokePaymentMode:
						// With no bucket_name entry, PaymentGroup becomes null.
						GMapEntry entry = feature.map_entry.FirstOrDefault(mapEntry => "bucket_name".Equals(mapEntry.key));
						session.Account.PaymentGroup = entry?.value;
						break;
					case Feature.AdsPrerollPeriod:
						// Ads preroll period
						GMapEntry unitEntry = feature.map_entry.FirstOrDefault(mapEntry => "unit".Equals(mapEntry.key));
						GMapEntry valueEntry = feature.map_entry.FirstOrDefault(mapEntry => "value".Equals(mapEntry.key));

						 // TimeSpan.MinValue is GetTimespan's not-set marker, so a missing or
						 // invalid entry keeps the current period.
						 TimeSpan adsPrerollTimeSpan = GetTimespan(unitEntry, valueEntry);
						if (adsPrerollTimeSpan != TimeSpan.MinValue)
						{
							session.Account.AdsPrerollPeriod = adsPrerollTimeSpan;
						}
						break;
					case Feature.HoneymoonPeriod:
						// Honeymoon period
						GMapEntry honeymoonUnitEntry = feature.map_entry.FirstOrDefault (mapEntry => "unit".Equals (mapEntry.key));
						GMapEntry honeymoonValueEntry = feature.map_entry.FirstOrDefault (mapEntry => "value".Equals (mapEntry.key));

						TimeSpan honeymoonTimeSpan = GetTimespan (honeymoonUnitEntry, honeymoonValueEntry);
						if (honeymoonTimeSpan != TimeSpan.MinValue) {
							session.Account.HoneymoonPeriod = honeymoonTimeSpan;
						}
						break;
					default:
						// Undefined features stay out of the account list, but their names still
						// reach SessionInfo.
						if (Feature.Undefined != pbFeature) {
							features.Add(pbFeature);
						}
						break;
					}
				}

				session.SessionInfo.Features = featureTags;
				session.Account.Features = features;
			}

			return session;
		}


		/// <summary>
		/// Needs a value that parses as a 32-bit integer and a unit of milliseconds, seconds,
		/// minutes or hours; for example, "minutes" with "15" gives 15 minutes, while "days", a
		/// missing entry or "abc" gives TimeSpan.MinValue.
		/// </summary>
		private TimeSpan GetTimespan(GMapEntry unitEntry, GMapEntry valueEntry)
		{
			string unit = unitEntry?.value;
			string value = valueEntry?.value;

			int valueInt;
			if (unit != null && value != null && Int32.TryParse (value, out valueInt) && unit != null) {
				switch (unit) {
				case "milliseconds": return TimeSpan.FromMilliseconds (valueInt);
				case "seconds": return TimeSpan.FromSeconds (valueInt);
				case "minutes": return TimeSpan.FromMinutes (valueInt);
				case "hours": return TimeSpan.FromHours (valueInt);
				}
			}

			return TimeSpan.MinValue;
		}
	}
}
