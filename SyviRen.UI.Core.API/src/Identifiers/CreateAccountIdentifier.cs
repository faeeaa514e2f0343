/*
 * String identifiers for the create-account screen's email and password fields and its
 * already-member and continue buttons.
 */
namespace SyviRen.UI.Core.API.Identifiers
{
    public class CreateAccountIdentifier
    {
        public const string EMAIL_TEXT = "email_text";
        public const string PASSWORD_TEXT = "password_text";
        public const string ALREADY_MEMBER_BUTTON = "already_member_button";
        public const string CONTINUE_BUTTON = "continue_button";
    }
}
