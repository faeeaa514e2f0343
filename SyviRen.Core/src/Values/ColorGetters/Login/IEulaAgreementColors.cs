/*
 * Supplies the EULA agreement screen's background and agreement text colors, button styles for
 * accept, EULA and privacy policy, and a loading behaviour style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.Core.Values.ColorGetters.Login
{
    public interface IEulaAgreementColors
    {
        ButtonElementStyle AcceptButtonStyle { get; }

        Color Background { get; }

        Color EulaAndPrivacyPolicyAgreementText { get; }

        ButtonElementStyle EulaButtonStyle { get; }
        
        LoadingBehaviourStyle LoadingStyle { get;  }

        ButtonElementStyle PrivacyPolicyButtonStyle { get; }
    }
}
