/*
 * Defines the login screen's two modes, the actions it reports and its view contract. Every action
 * arrives through one Command event carrying a LoginAction. The view switches between layouts,
 * takes a keyboard behavior, and shows or hides its bottom elements by keyboard visibility.
 */
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;
using System;

namespace SyviRen.UI.Core.API.Controller.Login
{
    public enum LoginViewMode
    {
        CreateAccount,
        Login
    }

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

    public interface ILoginView : IViewHolder, IDisposable
    {
        // Methods
        void ChangeLogOnViewType(LoginViewMode mode);
        void InitKeyboardResponder(KeyboardBaseBehavior keyboardBehavior);
        void SetBottomElementsVisibility(bool isKeyboardVisible);
        void SetFacebookButtonText(string title);

        // Events
        event Action<LoginAction> Command;

        // Properties
        bool CanSignInWithApple { get; set; }
        string Email { get; set; }
        IUIElement AdjustElement { get; }
        /// <summary>
        /// Unlike Email, this property is read-only.
        /// </summary>
        string Password { get; }
    }
}
