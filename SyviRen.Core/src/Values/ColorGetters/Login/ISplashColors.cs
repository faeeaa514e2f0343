/*
 * Supplies splash screen styling: a background color, one label text color, four button styles for
 * email, reconnect, sign-in and sign-up, and a loading behaviour style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.Core.Values.ColorGetters.Login
{
    public interface ISplashColors
    {
        Color Background { get; }

        ButtonElementStyle EmailButtonStyle { get; }

        Color FacebookText { get; }

        ButtonElementStyle ReconnectButtonStyle { get;  }

        ButtonElementStyle SignInButtonStyle { get; }

        ButtonElementStyle SignupButtonStyle { get; }
        
        LoadingBehaviourStyle LoadingStyle { get; }
    }
}
