/*
 * Appearance of the login screen: plain colors for the background, Facebook text, the "or" text
 * and the legal text; edit text styles for email, password and password confirmation; button
 * styles for account creation, already-a-member and forgot-password; and a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Login
{
    public interface ILoginColors
    {
        ButtonElementStyle AlreadyAMemberButtonStyle { get; }
        Color Background { get; }
        EditTextElementStyle ConfirmPasswordEditTextStyle { get; }
        ButtonElementStyle CreateAccountButtonStyle { get; }
        EditTextElementStyle EmailEditTextStyle { get; }
        Color FacebookText { get; }
        LoadingBehaviourStyle LoadingStyle { get; }
        Color OrText { get; }
        EditTextElementStyle PasswordEditTextStyle { get; }
        Color LegalTextColor { get; }
        ButtonElementStyle ForgotPasswordButtonStyle { get; }
    }
}
