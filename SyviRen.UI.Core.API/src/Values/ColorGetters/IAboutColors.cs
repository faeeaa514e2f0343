/*
 * Declares the About screen colors, including two button gradient colors and separate normal and
 * pressed button text colors.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface IAboutColors
    {
        Color Background { get; }
        Color ButtonGradientA { get; }
        Color ButtonGradientB { get; }
        Color ButtonTextNormal { get; }
        Color ButtonTextPressed { get; }
        Color DetailsText { get; }
        Color VersionText { get; }
    }
}
