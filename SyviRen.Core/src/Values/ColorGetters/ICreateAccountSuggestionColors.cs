/*
 * Supplies the create-account suggestion screen's background, title, message and refuse text
 * colors, a create-account button style, and a loading behaviour style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.Core.Values.ColorGetters
{
    public interface ICreateAccountSuggestionColors
    {
        Color Background { get; }

        ButtonElementStyle CreateAccountButtonStyle { get; }

        LoadingBehaviourStyle LoadingStyle { get;  }

        Color Message { get;  }

        Color RefuseText { get; }

        Color Title { get; }
    }
}
