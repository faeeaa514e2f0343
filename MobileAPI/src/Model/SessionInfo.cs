/*
 * A plain holder for the signed-in identity, operator, subscription and feature list that each
 * EventData can carry. The constructor copies its seven arguments into the matching properties
 * without checks, so null arguments stay null, and every property stays settable afterwards.
 */
using System.Collections.Generic;

namespace MobileAPI.Model
{
    /// <summary>
    /// The signed-in identity and plan that logs are tagged with.
    /// </summary>
    public class SessionInfo
    {
        public SessionInfo(string loginIdentityId, string loginIdentityType, string suid, string operatorId, string subscriptionPlan, string subscriptionType, List<string> features)
        {
            LoginIdentityId = loginIdentityId;
            LoginIdentityType = loginIdentityType;
            Suid = suid;
            OperatorId = operatorId;
            SubscriptionPlan = subscriptionPlan;
            SubscriptionType = subscriptionType;
            // Stores the caller's list itself, not a copy, so later changes made through either
            // reference show up in both.
            Features = features;
        }

        public string LoginIdentityId { get; set; }

        public string LoginIdentityType { get; set; }

        public string Suid { get; set; }

        public string OperatorId { get; set; }

        public string SubscriptionPlan { get; set; }

        public string SubscriptionType { get; set; }

        public List<string> Features { get; set; }
    }
}
