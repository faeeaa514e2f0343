/*
 * Always shows the subscription screen. Then, for anonymous accounts, it suggests creating an
 * account, and it runs LoginFlow only when the user chose CreateAccount and the account is still
 * anonymous. The suggestion's finish callback stores the choice, and ShouldCreate reads it.
 */
using Communication.Galaxie;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Controller;
using System.Collections.Generic;

namespace SyviRen.UI.Core.API.Navigation.Flow
{
    /// <summary>
    /// Subscription flow.
    /// </summary>
    public class SubscriptionFlow : Flow
    {
        private readonly IAccount account;

        /// <summary>
        /// Stays None unless OnSuggestionFinish runs with isFinish true, so ShouldCreate returns
        /// false until then.
        /// </summary>
        private CreateAccountSuggestionChoices choice = CreateAccountSuggestionChoices.None;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubscriptionFlow"/> class.
        /// </summary>
        /// <param name="account">The Account.</param>
        public SubscriptionFlow(IAccount account)
        {
            this.account = instanceHolder.Hold(account);

            Transitions = new List<ITransition>
            {
                new TransitionToController<SubscriptionController>(() => true)
                {
                    RemoveFromNavigationOnFinish = true
                },
                new TransitionToController<CreateAccountSuggestionController>(CheckIfGuest)
                {
                    RemoveFromNavigationOnFinish = true,
                    OnFinish = OnSuggestionFinish
                },
                new TransitionToFlow<LoginFlow>(ShouldCreate)
                {
                    CancellationFlow = CancellationFlow.ContinueFlow
                }
            };
        }

        private bool ShouldCreate()
        {
            // The logon type is re-checked, so an account that is no longer anonymous skips
            // LoginFlow even if CreateAccount was chosen.
            return choice == CreateAccountSuggestionChoices.CreateAccount && CheckIfGuest();
        }

        private bool CheckIfGuest()
        {
            return account.LogOnType == LogOnType.Anonymous;
        }

        private void OnSuggestionFinish(CreateAccountSuggestionController controller, bool isFinish)
        {
            // When isFinish is false, the previously stored choice is kept.
            if (isFinish)
            {
                this.choice = controller.UserChoice;
            }
        }
    }
}
