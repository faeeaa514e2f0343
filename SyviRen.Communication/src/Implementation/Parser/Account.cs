using System;

namespace SyviRen.Communication.Implementation.Parser
{
  /// <summary>
  /// Maps a GAccount into the API account model.
  /// </summary>
  internal class Account
  {
    public virtual API.Model.Account Parse(com.cyrodor.galaxie.api.proto.GAccount proto)
    {
      API.Model.Account account = new API.Model.Account()
      {
        ProviderId = proto.operator_id,
        Email = proto.email_address,
        SubscriptionPlan = Request.ProtobufUtil.ToGalaxieSubscriptionPlan(proto.subscription.plan),
        SubscriptionType = Request.ProtobufUtil.ToGalaxieSubscriptionType(proto.subscription.type)
      };
      // An infinite subscription gives TimeSpan.MaxValue. A finite subscription with no remaining
      // minutes gives TimeSpan.Zero. Otherwise the minutes are converted, for example 90 gives
      // 1h30.
      if (proto.subscription.infiniteSpecified && proto.subscription.infinite)
        account.SubscriptionRemainingTime = TimeSpan.MaxValue;
      else
        account.SubscriptionRemainingTime = proto.subscription.remaining_minutesSpecified ?
          TimeSpan.FromMinutes(proto.subscription.remaining_minutes) : TimeSpan.Zero;
      return account;
    }
  }
}
