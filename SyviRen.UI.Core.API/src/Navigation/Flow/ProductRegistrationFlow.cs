using SyviRen.UI.Core.API.Controller;
using System.Collections.Generic;
using SyviRen.Core.API;
using Communication.Galaxie;

namespace SyviRen.UI.Core.API.Navigation.Flow
{
    /// <summary>
    /// Product registration flow: login for guests, then product registration.
    /// </summary>
    public class ProductRegistrationFlow : Flow
    {
        private readonly IAccount account;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SyviRen.UI.Core.API.Navigation.Flow.ProductRegistrationFlow"/> class.
        /// </summary>
        /// <param name="account">The Account.</param>
        public ProductRegistrationFlow(IAccount account)
        {
            // The account is read later, when a transition is checked, so the guest test uses the
            // logon type at that point rather than at construction.
            this.account = instanceHolder.Hold(account);

            // Guests go through the login flow first; the registration screen has no condition and
            // always runs after it.
            Transitions = new List<ITransition>
            {
                new TransitionToFlow<LoginFlow>(CheckIfGuest),
                new TransitionToController<ProductRegistrationController>(() => true)
            };
        }

        private bool CheckIfGuest()
        {
            return account.LogOnType == LogOnType.Anonymous;
        }
    }
}
