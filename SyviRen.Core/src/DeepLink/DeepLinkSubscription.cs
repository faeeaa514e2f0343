using SyviRen.Core.Accounts;
using SyviRen.Core.Navigation;
using System.Collections.Generic;
using Communication.Galaxie;

namespace SyviRen.Core.DeepLink
{
    /// <summary>
    /// Needs no arguments. It sends users without a subscription into the subscription flow and
    /// subscribers to account settings.
    /// </summary>
    public class DeepLinkSubscription : DeepLinkAction
    {
        private readonly IAccount account;
        private readonly IFlowNavigationHelper flowNavigationHelper;

        /// <summary>
        /// flowNavigationHelper is dereferenced before any null check, so a null value throws
        /// NullReferenceException, not ArgumentNullException.
        /// </summary>
        public DeepLinkSubscription(IFlowNavigationHelper flowNavigationHelper, IAccount account) : base(flowNavigationHelper.CommandManager)
        {
            this.account = account;
            this.flowNavigationHelper = flowNavigationHelper;
        }

        public override DeepLinkActionType ActionType => DeepLinkActionType.Subscription;

        public override void Execute()
        {
            // Premium and PremiumTrial count as already subscribed, so those users are taken to
            // manage their account instead of buying again.
            if (account.SubscriptionPlan == SubscriptionPlan.Premium || account.SubscriptionPlan == SubscriptionPlan.PremiumTrial)
            {
                CommandManager.NavigateToAccountAndSettings();
            }
            else
            {
                // "Deeplink" is the source tag recorded for the subscription flow.
                flowNavigationHelper.StartSubscriptionFlowWithLog("Deeplink");
            }
        }

        public override bool Parse(string[] segments, Dictionary<string, string> paramDict)
        {
            return true;
        }
    }
}
