using Cyrodor.UI.Behavior.Style;
using Cyrodor.UI.Graphic;
using Cyrodor.UI.Widget.Style;

namespace SyviRen.Core.Values.ColorGetters
{
    /// <summary>
    /// Colours and styles for the screen suggesting a subscription.
    /// </summary>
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
