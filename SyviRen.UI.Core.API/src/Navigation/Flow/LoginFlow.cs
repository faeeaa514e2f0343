/*
 * Picks the login-related screens from the account's state. Guests (anonymous logon) get the login
 * screen, and the EULA and communication agreement screens appear when the session flags require
 * them. A subscription suggestion appears when AskForSubscription is set and the plan is Free, and
 * SubscriptionFlow runs when the user chose Subscribe and still has no plan. Each predicate reads
 * IAccount when it is called. The suggestion controller's finish callback stores the user's
 * choice, and ShouldSubscribe reads it afterwards.
 */
using Communication.Galaxie;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Controller.Login;
using System.Collections.Generic;

namespace SyviRen.UI.Core.API.Navigation.Flow
{
    /// <summary>
    /// Login flow.
    /// </summary>
    public class LoginFlow : Flow
    {
        private readonly IAccount account;

        /// <summary>
        /// Gets or sets a value indicating whether to ask for subscription.
        /// </summary>
        /// <value>
        /// <c>true</c> if ask for subscription; otherwise, <c>false</c>.
        /// </value>
        public bool AskForSubscription { get; set; } = false;

        /// <summary>
        /// Stays None unless OnSuggestionFinish runs with isFinish true, so ShouldSubscribe returns
        /// false until then.
        /// </summary>
        private SubscribeSuggestionChoices choice = SubscribeSuggestionChoices.None;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SyviRen.UI.Core.API.Navigation.Flow.LoginFlow"/> class.
        /// </summary>
        /// <param name="account">The Account.</param>
        public LoginFlow(IAccount account)
        {
            this.account = instanceHolder.Hold(account);

            Transitions = new List<ITransition>
            {
                new TransitionToController<LoginController>(CheckIfGuest)
                {
                    RemoveFromNavigationOnFinish = true,
                    OnEnter = (controller) =>
                    {
                        // The lambda captures this and reads LoginViewMode when OnEnter runs, not
                        // when the flow is built, so a value set after construction still reaches
                        // the controller.
                        controller.LoginViewMode = LoginViewMode;
                    }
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
        }

        /// <summary>
        /// Gets or sets the login view mode.
        /// </summary>
        /// <value>The login view mode.</value>
        public LoginViewMode LoginViewMode { get; set; }

        private void OnSuggestionFinish(SubscribeSuggestionController controller, bool isFinish)
        {
            // When isFinish is false, the previously stored choice is kept.
            if (isFinish)
            {
                this.choice = controller.UserChoice;
            }
        }

        private bool CheckIfGuest()
        {
            return account.LogOnType == LogOnType.Anonymous;
        }

        private bool CheckEula()
        {
            return account.SessionProperties.HasFlag(SessionProperties.IsEulaRequired);
        }

        private bool CheckCommunicationAgreement()
        {
            return account.SessionProperties.HasFlag(SessionProperties.IsCommunicationAgreementRequired);
        }

        private bool HaveSubscription()
        {
            // Any plan other than Free counts as having a subscription.
            return account.SubscriptionPlan != SubscriptionPlan.Free;
        }

        private bool ShouldAskSubscription()
        {
            // Example: with AskForSubscription true and a Free plan, the result is true; with a
            // paid plan, or AskForSubscription false, it is false.
            return AskForSubscription && !HaveSubscription();
        }

        private bool ShouldSubscribe()
        {
            // The plan is re-checked, so choosing Subscribe does not start SubscriptionFlow for an
            // account whose plan is no longer Free.
            return choice == SubscribeSuggestionChoices.Subscribe && !HaveSubscription();
        }
    }
}
