/*
 * View holder contract for the create-account screen. It exposes the email and password fields,
 * the create, already-a-member, Facebook and Apple buttons, the EULA and privacy texts, the
 * element the keyboard behavior adjusts, and a settable Apple sign-in flag.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller.Login
{
    public interface ICreateAccountView : IViewHolder
    {
        IUIElement AdjustElement
        {
            get;
        }

        IButtonElement AlreadyAMemberButton
        {
            get;
        }

        IAppleSignInElement AppleButton
        {
            get;
        }

        IButtonElement CreateAccountButton
        {
            get;
        }

        IEditTextElement EmailEditText
        {
            get;
        }

        ITextElement EULAButtonText
        {
            get;
        }

        IImageTextButtonElement FacebookButton
        {
            get;
        }

        IEditTextElement PasswordEditText
        {
            get;
        }

        ITextElement PrivacyPolicyButtonText
        {
            get;
        }

        bool CanSignInWithApple
        {
            get;
            set;
        }

        /// <summary>
        /// Gets true when the keyboard shows and false when it hides; the controllers call it only
        /// when the visibility changes.
        /// </summary>
        void SetBottomElementsVisibility(bool isKeyboardVisible);
    }
}
