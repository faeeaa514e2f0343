/*
 * Holds the login-related data types: an onboarding page description, the onboarding page kinds,
 * and the popup event kinds raised around login.
 */
namespace SyviRen.UI.Core.API.Controller.Login
{
    public struct OnboardingInfo
    {
        public Cyrodor.UI.Core.API.Graphic.GradientInfo Background;
        public string Resource;
        public string Text;
        /// <summary>
        /// Ties the page description to one OnboardingType value.
        /// </summary>
        public OnboardingType OnboardingType;
    }

    public enum OnboardingType
    {
        Browse,
        SongQueue,
        Registration,
        Upgrade,
        UpgradeFree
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
}
