/*
 * Runs the subscription screen, which is given no check. Next, for guest sessions, it offers to
 * create an account. Last, it starts a nested LoginFlow when the user chose to create one and the
 * session is still a guest. The answer is stored only when the suggestion screen reports isFinish
 * true; otherwise choice stays None and the nested login is skipped.
 */
using SyviRen.Core.Accounts;
using SyviRen.Core.Controller;
using System.Collections.Generic;
using Communication.Galaxie;

namespace SyviRen.Core.Navigation.Flow
{
    public class SubscriptionFlow : Flow
    {
        private CreateAccountSuggestionChoices choice = CreateAccountSuggestionChoices.None;
        private readonly IAccount account;

        public SubscriptionFlow(IAccount account)
        {
            this.account = instanceHolder.Hold(account);
            
            var transitionList = new List<ITransition>
            {
                new TransitionToController<SubscriptionController>(null)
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

            Transitions = transitionList;
        }

        private bool ShouldCreate()
        {
            // Guest mode is checked again here, so the nested login does not start if the session
            // is no longer a guest when this step is reached.
            return choice == CreateAccountSuggestionChoices.CreateAccount && CheckIfGuest();
        }

        private bool CheckIfGuest()
        {
            return account.LogOnType == LogOnType.GuestMode;
        }

        private void OnSuggestionFinish(CreateAccountSuggestionController controller, bool isFinish)
        {
            if (isFinish)
            {
                choice = controller.UserChoice;
            }
        }
    }
}
