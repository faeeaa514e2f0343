/*
 * Builds the app's Session model from a GSession protobuf message. The expiry times come from the
 * current time, optional fields are copied only when the protobuf marks them as set, and the flags
 * are OR-ed into a bit set. A SessionInfo is filled for logging, and the account is parsed before
 * the feature list. Three features carry settings in their map entries and are applied to the
 * account; other recognised features go into Account.Features, while SessionInfo.Features keeps
 * every raw feature name.
 */
using System;
using System.Linq;
using Communication.Galaxie.Request;
using MobileAPI.Model;
using Cyrodor.UI.Core.API.Utils.Time;
using Cyrodor.UI.Core.API.Utils;

namespace Communication.Galaxie.Model.Parser
{
    internal class Session
    {
        private readonly ISystemTimeProvider timeProvider;
        private readonly IUserPreference userPreference;

        /// <summary>
        /// Both dependencies are required; null throws ArgumentNullException at construction
        /// instead of failing later in Parse.
        /// </summary>
        public Session(IUserPreference userPreference, ISystemTimeProvider timeProvider)
        {
            this.userPreference = userPreference ?? throw new ArgumentNullException("userPreference");
            this.timeProvider = timeProvider ?? throw new ArgumentNullException("timeProvider");
        }

        /// <summary>
        /// The model type is fully qualified because this parser class is also named Session.
        /// </summary>
        public virtual Communication.Galaxie.Model.Session Parse(com.cyrodor.galaxie.api.proto.GSession proto)
        {
            var now = timeProvider.Now();
            // A duration_ms of 3,600,000 gives Expiry one hour from now and ExpirySoon thirty
            // minutes from now; dividing by 2d keeps a half millisecond for odd values, so 1001
            // gives 500.5.
            var session = new Communication.Galaxie.Model.Session(userPreference, timeProvider)
            {
                Token = proto.token,
                Expiry = now.AddMilliseconds(proto.duration_ms),
                ExpirySoon = now.AddMilliseconds(proto.duration_ms / 2d)
            };

            // Each optional field is copied only when its Specified flag is true; otherwise the
            // model keeps its own default.
            if (proto.rovi_metadata_availableSpecified)
                session.IsMetadataAvailable = proto.rovi_metadata_available;

            // flags
            foreach (var flag in proto.flag)
            {
                // Each flag is OR-ed into the bit set, so repeated flags have no extra effect.
                session.SessionProperties |= flag.ToGalaxieSessionFlag();
            }

            if (proto.previous_subscription_planSpecified)
            {
                session.PreviousSubscriptionPlan = proto.previous_subscription_plan.ToGalaxieSubscriptionPlan();
            }

            if (proto.response_flagSpecified)
                session.ResponseError = proto.response_flag.ToGalaxieResponseFlag();

            if (proto.current_login_sourceSpecified)
                session.LogOnType = proto.current_login_source.ToGalaxieLogOnType();

            // proto.account and its subscription are dereferenced without a null check, so a
            // session without them throws here.
            session.SessionInfo = new SessionInfo(null, null, null, null, null, null, null)
            {
                LoginIdentityId = proto.login_identity_id,
                LoginIdentityType = proto.login_identity_type,
                OperatorId = proto.account.operator_id,
                SubscriptionPlan = proto.account.subscription.plan.ToString(),
                SubscriptionType = proto.account.subscription.type.ToString(),
                Suid = proto.suid,
            };

            // The account has to be assigned before the feature loop, which writes the payment
            // group and periods into it.
            session.Account = new Account().Parse(proto.account);

            if (proto.features != null)
            {
                var accountFeatures = new System.Collections.Generic.List<Feature>();
                var featuresNames = new System.Collections.Generic.List<string>(proto.features.Count);
                foreach (com.cyrodor.galaxie.api.proto.GFeature feature in proto.features)
                {
                    // Every feature name is recorded, including those that are unknown or handled
                    // specially below.
                    featuresNames.Add(feature.name);
                    Feature skFeature = feature.ToSKFeature();
                    switch (skFeature)
                    {
                        // The value of the first "bucket_name" entry becomes the payment group, or
                        // null when there is no such entry; this feature is not added to the
                        // account's feature list.
                        case Feature.KaraokePaymentMode:
                            var mapEntryIapGroup =
                                feature.map_entry.FirstOrDefault(mapEntry => "bucket_name".Equals(mapEntry.key));
                            session.Account.PaymentGroup = mapEntryIapGroup?.value;

                            break;
                        case Feature.AdsPrerollPeriod:
                            var mapEntryAdsPrerollUnit =
                                feature.map_entry.FirstOrDefault(mapEntry => "unit".Equals(mapEntry.key));
                            var mapEntryAdsPrerollValue =
                                feature.map_entry.FirstOrDefault(mapEntry => "value".Equals(mapEntry.key));

                            var adsPrerollPeriod =
                                GetTimespan(mapEntryAdsPrerollUnit, mapEntryAdsPrerollValue);
                            // MinValue marks a unit or value that could not be read, and in that
                            // case the account keeps its existing period.
                            if (adsPrerollPeriod != TimeSpan.MinValue)
                            {
                                session.Account.AdsPrerollPeriod = adsPrerollPeriod;
                            }

                            break;
                        case Feature.HoneymoonPeriod:
                            var mapEntryHoneymoonUnit =
                                feature.map_entry.FirstOrDefault(mapEntry => "unit".Equals(mapEntry.key));
                            var mapEntryHoneymoonValue =
                                feature.map_entry.FirstOrDefault(mapEntry => "value".Equals(mapEntry.key));

                            var honeymoonPeriod =
                                GetTimespan(mapEntryHoneymoonUnit, mapEntryHoneymoonValue);
                            if (honeymoonPeriod != TimeSpan.MinValue)
                            {
                                session.Account.HoneymoonPeriod = honeymoonPeriod;
                            }

                            break;
                        default:
                            // Unrecognised features map to None and are not added.
                            if (skFeature != Feature.None)
                                accountFeatures.Add(skFeature);
                            break;
                    }
                }

                session.SessionInfo.Features = featuresNames;
                session.Account.Features = accountFeatures;
            }
            return session;
        }

        /// <summary>
        /// Reads an integer value in one of four lowercase units, so unit "minutes" with value "15"
        /// gives 15 minutes. A missing entry, another unit such as "days", or a value that is not
        /// an integer, such as "1.5", gives MinValue. Negative values are accepted, and hour counts
        /// past TimeSpan's range throw OverflowException.
        /// </summary>
        private TimeSpan GetTimespan(com.cyrodor.galaxie.api.proto.GMapEntry unitEntry,
            com.cyrodor.galaxie.api.proto.GMapEntry valueEntry)
        {
            var unit = unitEntry?.value;
            var value = valueEntry?.value;
            if (unit != null && value != null && int.TryParse(value, out var durationInt))
            {
                switch (unit)
                {
                    case "milliseconds":
                        return TimeSpan.FromMilliseconds(durationInt);
                    case "seconds":
                        return TimeSpan.FromSeconds(durationInt);
                    case "minutes":
                        return TimeSpan.FromMinutes(durationInt);
                    case "hours":
                        return TimeSpan.FromHours(durationInt);
                    default:
                        break;
                }
            }

            return TimeSpan.MinValue;
        }


    }
}
