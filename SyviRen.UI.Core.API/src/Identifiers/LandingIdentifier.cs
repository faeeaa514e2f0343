/*
 * String identifiers for the landing screen's logo and its log-in, sign-up, Apple and Facebook
 * buttons.
 */
namespace SyviRen.UI.Core.API.Identifiers
{
    public class LandingIdentifier
    {
        #region Access

        public const string CYRODOR_LOGO = "cyrodor_logo";
        public const string LOGIN_BUTTON = "login_button";
        public const string SIGNUP_BUTTON = "signup_button";
        public const string APPLE_BUTTON = "apple_button";
        public const string FACEBOOK_BUTTON = "facebook_button";

        #endregion Access
    }
}
