/*
 * Declares colors for the create-account suggestion view. Its button is styled through a whole
 * ButtonElementStyle rather than single colors.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface ICreateAccountSuggestionColors
    {
        Color Background { get; }
        ButtonElementStyle CreateAccountButtonStyle { get; }
        LoadingBehaviourStyle LoadingStyle { get; }
        Color Message { get; }
        Color RefuseText { get; }
        Color Title { get; }
    }
}
