/*
 * Asks whether to create an account and reports the user's pick through UserChose as a
 * CreateAccountSuggestionChoices value.
 */
using System;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
    public enum CreateAccountSuggestionChoices
    {
        None,
        CreateAccount,
        DontCreateAccount
    }

    public interface ICreateAccountSuggestionView: IViewHolder
    {
        event Action<CreateAccountSuggestionChoices> UserChose;
    }
}
