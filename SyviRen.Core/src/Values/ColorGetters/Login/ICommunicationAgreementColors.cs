/*
 * Supplies the communication agreement screen's background and special offers consent text colors,
 * contact-us and continue button styles, and a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.Core.Values.ColorGetters.Login
{
    public interface ICommunicationAgreementColors
    {
        Color Background { get; }

        ButtonElementStyle ContactUsButtonStyle { get; }

        ButtonElementStyle ContinueButtonStyle { get; }
        
        LoadingBehaviourStyle LoadingStyle { get;  }

        Color SpecialOffersConsentText { get; }
    }
}
