/*
 * Declares colors for the subscribe suggestion view. The subscribe button takes a full
 * ButtonElementStyle, and loading uses a loading behaviour style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface ISubscribeSuggestionColors
    {
        Color Background { get; }
        LoadingBehaviourStyle LoadingStyle { get; }
        Color Message { get; }
        Color RefuseText { get; }
        ButtonElementStyle SubscribeButtonStyle { get; }
        Color Title { get; }
    }
}
