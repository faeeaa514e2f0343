/*
 * Provides read-only colours for two edit-text styles, Default and Login, each with the same four
 * parts: background, border, hint and text.
 */
namespace SyviRen.Core.Values.ColorGetters.Styles
{
    using Cyrodor.UI.Core.API.Graphic;

    public interface IEditTextStylesColors {
        Color DefaultBackground { get; }
        Color DefaultBorder { get; }
        Color DefaultHint { get; }
        Color DefaultText { get; }
        Color LoginBackground { get; }
        Color LoginBorder { get; }
        Color LoginHint { get; }
        Color LoginText { get; }
    }
}
