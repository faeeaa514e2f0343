/*
 * Defines the ordered steps of a sign-in sequence, each guarded by a check on the current account.
 * The login screen runs only for guest sessions. The agreement and mailing-list screens run when
 * the session flags require them. A subscription suggestion follows when AskForSubscription is set
 * and the account has no Premium or PremiumTrial plan. The answer given on that screen is kept in
 * a field. The last step starts a nested SubscriptionFlow only if that answer was Subscribe and
 * the account still lacks a paid plan. AskForSubscription and LoginViewMode are read only when
 * their steps are reached, so they should be set before then.
 */
using Communication.Galaxie;
using SyviRen.Core.Accounts;
using SyviRen.Core.Controller;
using SyviRen.Core.Controller.Login;
using System.Collections.Generic;

namespace SyviRen.Core.Navigation.Flow
{
    public class LoginFlow : Flow
    {
        private readonly IAccount account;
        /// <summary>
        /// Stays None unless the suggestion screen reports isFinish true, so ShouldSubscribe is
        /// false when that screen was skipped or ended without finishing.
        /// </summary>
        private SubscribeSuggestionChoices choice = SubscribeSuggestionChoices.None;
        public bool AskForSubscription { get; set; } = false;

        public LoginFlow(IAccount account)
        {
            this.account = instanceHolder.Hold(account);

            var transitionList = new List<ITransition>
            {
                new TransitionToController<LoginController>(CheckIfGuest)
                {
                    RemoveFromNavigationOnFinish = true,
                    OnEnter = controller => { controller.LoginViewMode = LoginViewMode; }
                },
                new TransitionToController<EulaAgreementController>(CheckEula),
                new TransitionToController<CommunicationAgreementController>(CheckCommunicationAgreement),
                new TransitionToController<SubscribeSuggestionController>(ShouldAskSubscription)
                {
                    RemoveFromNavigationOnFinish = true,
                    OnFinish = OnSuggestionFinish
                },
                new TransitionToFlow<SubscriptionFlow>(ShouldSubscribe)
                {
                    CancellationFlow = CancellationFlow.ContinueFlow
                }
            };

            Transitions = transitionList;
        }

        private void OnSuggestionFinish(SubscribeSuggestionController controller, bool isFinish)
        {
            if (isFinish)
            {
                choice = controller.UserChoice;
            }
        }

        public LoginViewMode LoginViewMode { get; set; }

        private bool CheckIfGuest()
        {
            return account.LogOnType == LogOnType.GuestMode;
        }

        private bool CheckEula()
        {
            return account.SessionProperties.HasFlag(SessionProperties.AgreementsApprovalRequired);
        }

        private bool CheckCommunicationAgreement()
        {
            return account.SessionProperties.HasFlag(SessionProperties.MailingListSelectionRequired);
        }

        private bool HaveSubscription()
        {
            // Premium and PremiumTrial both count as paid, and any other plan counts as unpaid for
            // both the suggestion and the nested subscription step.
            return account.SubscriptionPlan == SubscriptionPlan.Premium || account.SubscriptionPlan == SubscriptionPlan.PremiumTrial;
        }

        private bool ShouldAskSubscription()
        {
            return AskForSubscription && !HaveSubscription();
        }

        private bool ShouldSubscribe()
        {
            return choice == SubscribeSuggestionChoices.Subscribe && !HaveSubscription();
        }
    }
}
