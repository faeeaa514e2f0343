/*
 * Declares a disposable view holder whose only controls are a create-account button and a cancel
 * button.
 */
using System;

using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller.Login
{
    public interface IProductRegistrationNoAccountView : IViewHolder, IDisposable
    {
        IButtonElement CreateAccountButton { get; }
        IButtonElement CancelButton { get; }
    }
}
