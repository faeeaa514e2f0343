/*
 * Supplies About screen colors: background, details and version text, and a button with two
 * gradient colors plus normal and pressed text.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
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
