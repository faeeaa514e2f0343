using System;

using com.cyrodor.galaxie.api.proto;

using Communication.Galaxie.Request;

namespace Communication.Galaxie.Model.Parser
{
    /// <summary>
    /// Converts a GAccount protobuf into the account model. proto.subscription must not be null.
    /// </summary>
    class Account
    {
        public virtual Model.Account Parse(GAccount proto)
        {
            Model.Account result = new Model.Account();
            result.ProviderId = proto.operator_id;
            result.Email = proto.email_address;
            result.SubscriptionPlan = ProtobufUtil.ToGalaxieSubscriptionPlan(proto.subscription.plan);
            result.SubscriptionType = ProtobufUtil.ToGalaxieSubscriptionType(proto.subscription.type);

            // Infinite plans are stored as zero remaining time. Callers must check
            // SubscriptionType or the plan before treating zero as expired.
            if ((proto.subscription.infiniteSpecified) && (proto.subscription.infinite))
            {
                result.SubscriptionRemainingTime = TimeSpan.Zero;
            }
            else
            {
                // With no remaining time given, it is set to MaxValue. For example, 90 remaining
                // minutes becomes 01:30:00.
                result.SubscriptionRemainingTime = proto.subscription.remaining_minutesSpecified ? TimeSpan.FromMinutes(proto.subscription.remaining_minutes) : TimeSpan.MaxValue;
            }

            return result;
        }
    }
}
