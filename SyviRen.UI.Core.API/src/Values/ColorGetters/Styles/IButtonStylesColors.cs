/*
 * Colors for the shared button styles, grouped by prefix: colored border, dark background,
 * default, gradient background, header, important and white background. Every style has normal and
 * pressed text colors. Dark background, default, important and white background also have normal
 * and pressed backgrounds. Colored border, dark background, gradient background and white
 * background each have a border color, and header has only text colors.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Styles
{
    public interface IButtonStylesColors
    {
        Color ColoredBorderBorder { get; }
        Color ColoredBorderTextNormal { get; }
        Color ColoredBorderTextPressed { get; }
        Color DarkBackgroundBackgroundNormal { get; }
        Color DarkBackgroundBackgroundPressed { get; }
        Color DarkBackgroundBorder { get; }
        Color DarkBackgroundTextNormal { get; }
        Color DarkBackgroundTextPressed { get; }
        Color DefaultBackgroundNormal { get; }
        Color DefaultBackgroundPressed { get; }
        Color DefaultTextNormal { get; }
        Color DefaultTextPressed { get; }
        Color GradientBackgroundBorder { get; }
        /// <summary>
        /// The gradient style takes a GradientInfo instead of normal and pressed background colors.
        /// </summary>
        GradientInfo GradientBackgroundGradient { get; }
        Color GradientBackgroundTextNormal { get; }
        Color GradientBackgroundTextPressed { get; }
        Color HeaderTextNormal { get; }
        Color HeaderTextPressed { get; }
        Color ImportantBackgroundNormal { get; }
        Color ImportantBackgroundPressed { get; }
        Color ImportantTextNormal { get; }
        Color ImportantTextPressed { get; }
        Color WhiteBackgroundBackgroundNormal { get; }
        Color WhiteBackgroundBackgroundPressed { get; }
        Color WhiteBackgroundBorder { get; }
        Color WhiteBackgroundTextNormal { get; }
        Color WhiteBackgroundTextPressed { get; }
    }
}
