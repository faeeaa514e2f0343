/*
 * Appearance of the communication agreement screen. It mixes plain colors with complete button
 * styles for contact-us and continue, and a complete loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Login
{
    public interface ICommunicationAgreementColors
    {
        Color Background { get; }
        ButtonElementStyle ContactUsButtonStyle { get; }
        ButtonElementStyle ContinueButtonStyle { get; }
        LoadingBehaviourStyle LoadingStyle { get; }
        Color SpecialOffersConsentText { get; }
    }
}
