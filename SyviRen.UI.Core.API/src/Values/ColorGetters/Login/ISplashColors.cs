/*
 * Appearance of the splash screen: background and Facebook text colors, button styles for email,
 * sign-in, sign-up and reconnect, and a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Login
{
    public interface ISplashColors
    {
        Color Background { get; }
        ButtonElementStyle EmailButtonStyle { get; }
        Color FacebookText { get; }
        ButtonElementStyle ReconnectButtonStyle { get; }
        ButtonElementStyle SignInButtonStyle { get; }
        ButtonElementStyle SignupButtonStyle { get; }
        LoadingBehaviourStyle LoadingStyle { get; }
    }
}
