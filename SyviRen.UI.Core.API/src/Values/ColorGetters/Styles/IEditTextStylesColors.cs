/*
 * Edit text colors in two sets, default and login, and each set has background, border, hint and
 * text colors.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Styles
{
    public interface IEditTextStylesColors
    {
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
