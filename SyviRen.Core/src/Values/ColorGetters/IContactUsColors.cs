/*
 * Supplies contact-us screen colors: background, two button gradient colors, normal and pressed
 * category-select button, an edit text's background, border and text, and a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public interface IContactUsColors
    {
        Color Background { get; }

        Color ButtonGradientA { get; }

        Color ButtonGradientB { get; }

        Color CategorySelectButtonNormal { get; }

        Color CategorySelectButtonPressed { get;  }

        Color EditTextBackground { get;  }

        Color EditTextBorder { get; }

        Color EditTextText { get; }
        
        LoadingBehaviourStyle LoadingStyle { get; }
    }
}
