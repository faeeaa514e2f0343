/*
 * Defines the login screen contract and its enums. The controller reads Email and Password and
 * receives user actions through Command as LoginAction values. It switches between account
 * creation and login with ChangeLogOnViewType and sets bottom element visibility from the keyboard
 * state.
 */
using System;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.Core.Controller.Login
{
    public enum LoginAction
    {
        SubmitLogin,
        Apple,
        Facebook,
        PrivacyPolicy,
        Eula,
        SwitchViewMode,
        ForgotPassword
    }
    public enum LoginViewMode
    {
        CreateAccount,
        Login
    }
    public enum PopupEventType
    {
        InvalidCredentials,
        InvalidEmail,
        InvalidPassword,
        MissingInformation,
        ForgetPassword,
        LoginError,
        FacebookLoginError
    }

    public interface ILoginView : IViewHolder
    {
        IUIElement AdjustElement { get; }
        /// <summary>
        /// Password has only a getter, unlike Email, so the controller can read it but never
        /// prefill it.
        /// </summary>
        string Password { get; }
        bool CanSignInWithApple { get; set;  }
        string Email { get; set; }
        event Action<LoginAction> Command;

        void ChangeLogOnViewType(LoginViewMode mode);
        void InitKeyboardResponder(KeyboardBaseBehavior keyboardBehavior);
        void SetBottomElementsVisibility(bool isKeyboardVisible);
        void SetFacebookButtonText(string title);
    }
}
