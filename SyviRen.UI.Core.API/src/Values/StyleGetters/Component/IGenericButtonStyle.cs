/*
 * Dimensions for a generic button: the corner radius is a float, while the height, the four
 * paddings and the stroke width are integers.
 */
namespace SyviRen.UI.Core.API.Values.StyleGetters.Component
{
    public interface IGenericButtonStyle
    {
        float CornerRadius { get; }
        int Height { get; }
        int PaddingBottom { get; }
        int PaddingLeft { get; }
        int PaddingRight { get; }
        int PaddingTop { get; }
        int StrokeWidth { get; }
    }
}
