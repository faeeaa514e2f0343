/*
 * Supplies the subscribe suggestion screen's background, title, message and refuse text colors, a
 * subscribe button style, and a loading behaviour style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.Core.Values.ColorGetters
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
