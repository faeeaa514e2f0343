/*
 * Declares the contact-us screen colors: background, two button gradient colors, category select
 * button normal and pressed, edit text background, border and text, plus a loading style.
 */
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface IContactUsColors
    {
        Color Background { get; }
        Color ButtonGradientA { get; }
        Color ButtonGradientB { get; }
        Color CategorySelectButtonNormal { get; }
        Color CategorySelectButtonPressed { get; }
        Color EditTextBackground { get; }
        Color EditTextBorder { get; }
        Color EditTextText { get; }
        LoadingBehaviourStyle LoadingStyle { get; }
    }
}
