/*
 * Declares what a log-on view must expose: email and password fields, Apple and Facebook sign-in
 * controls, log-on, forgot-password and not-yet-a-member buttons, and disposal.
 */
using System;

using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller.Login
{
    public interface ILogOnView : IViewHolder, IDisposable
    {
        IUIElement AdjustElement { get; }
        IAppleSignInElement AppleButton { get; }
        IEditTextElement EmailEditText { get; }
        IImageTextButtonElement FacebookButton { get; }
        IButtonElement ForgotPasswordButton { get; }
        IButtonElement LogOnButton { get; }
        IButtonElement NotYetAMemberButton { get; }
        IEditTextElement PasswordEditText { get; }

        /// <summary>
        /// Settable as well as readable, so whether Apple sign-in is offered can change after the
        /// view exists.
        /// </summary>
        bool CanSignInWithApple { get; set; }

        void SetBottomElementsVisibility(bool isKeyboardVisible);
    }
}
