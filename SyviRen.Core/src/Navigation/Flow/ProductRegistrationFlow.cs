/*
 * Defines a flow of two transitions that the base Flow loop runs in order: a login step bound to
 * the guest check, then the registration controller. The flow's task settles with the loop's
 * result.
 */
using SyviRen.Core.Accounts;
using SyviRen.Core.Controller;
using System.Collections.Generic;
using Communication.Galaxie;

namespace SyviRen.Core.Navigation.Flow
{
    /// <summary>
    /// Guests are first taken through the login flow, then shown the registration screen.
    /// </summary>
    public class ProductRegistrationFlow : Flow
    {
        private readonly IAccount account;

        public ProductRegistrationFlow(IAccount account)
        {
            // Held so that disposing the flow also releases the account.
            this.account = instanceHolder.Hold(account);

            var transitionList = new List<ITransition>
            {
                new TransitionToFlow<LoginFlow>(CheckIfGuest),
                new TransitionToController<ProductRegistrationController>(null)
            };

            Transitions = transitionList;
        }
        
        private bool CheckIfGuest()
        {
            return account.LogOnType == LogOnType.GuestMode;
        }
    }
}
