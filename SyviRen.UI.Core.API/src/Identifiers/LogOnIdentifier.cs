/*
 * String identifiers for the log-on screen's email and password fields and its log-on,
 * not-yet-member and forgot-password buttons.
 */
namespace SyviRen.UI.Core.API.Identifiers
{
    public class LogOnIdentifier
    {
        #region Access

        public const string EMAIL_TEXT = "email_text";
        public const string PASSWORD_TEXT = "password_text";
        public const string LOGON_BUTTON = "logon_button";
        public const string NOT_YET_MEMBER_BUTTON = "not_yet_member_button";
        public const string FORGOT_PASSWORD_BUTTON = "forgot_password_button";

        #endregion Access
    }
}
