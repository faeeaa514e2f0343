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

            // Infinite plans are stored as MaxValue remaining time.
            if ((proto.subscription.infiniteSpecified) && (proto.subscription.infinite))
            {
                result.SubscriptionRemainingTime = TimeSpan.MaxValue;
            }
            else
            {
                // With no remaining time given, it is set to zero. For example, 90 remaining
                // minutes becomes 01:30:00.
                result.SubscriptionRemainingTime = proto.subscription.remaining_minutesSpecified ? TimeSpan.FromMinutes(proto.subscription.remaining_minutes) : TimeSpan.Zero;
            }

            return result;
        }
    }
}
