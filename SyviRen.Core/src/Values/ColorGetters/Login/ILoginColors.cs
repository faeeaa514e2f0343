/*
 * Supplies login screen styling: a background and three label text colors, button styles for
 * create account, already a member and forgot password, edit text styles for email, password and
 * confirm password, and a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.Core.Values.ColorGetters.Login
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
