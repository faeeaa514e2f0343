/*
 * Declares a view holder that reports the user's CreateAccountSuggestionChoices through the
 * UserChose event.
 */
using System;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.Core.Controller
{
    public interface ICreateAccountSuggestionView : IViewHolder
    {
        event Action<CreateAccountSuggestionChoices> UserChose;
    }
}
