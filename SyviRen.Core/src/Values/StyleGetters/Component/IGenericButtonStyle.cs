/*
 * Describes a generic button's size and shape: an integer height, padding on four sides and a
 * stroke width, plus a float corner radius.
 */
namespace SyviRen.Core.Values.StyleGetters.Component
{
    public interface IGenericButtonStyle {
        float CornerRadius { get; }
        int Height { get; }
        int PaddingBottom { get; }
        int PaddingLeft { get; }
        int PaddingRight { get; }
        int PaddingTop { get; }
        int StrokeWidth { get; }
    }
}
