using System;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// Outcome of the create-account suggestion. None means the user has not chosen yet.
    /// </summary>
    public enum CreateAccountSuggestionChoices
    {
        //No choice has been made yet
        None,

        //Continue with registration
        CreateAccount,

        //Go back to subscriptions view
        Goback
    }

    /// <summary>
    /// Raised once the user picks create account or go back.
    /// </summary>
    public interface ICreateAccountSuggestionView : IViewHolder
    {
        event Action<CreateAccountSuggestionChoices> UserChose;
    }
}
