/*
 * Collects read-only colours for eight named button styles. Each style pairs Normal and Pressed
 * text colours. Most styles also have Normal and Pressed background colours, and five add a
 * Border. The gradient style takes a GradientInfo in place of background colours.
 */
namespace SyviRen.Core.Values.ColorGetters.Styles
{
    using Cyrodor.UI.Core.API.Graphic;

    public interface IButtonStylesColors {
        /// <summary>
        /// ColoredBorder has no background getter here, only a border and text colours; Header
        /// likewise has text colours only.
        /// </summary>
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
        Color DestructiveBackgroundNormal { get; }
        Color DestructiveBackgroundPressed { get; }
        Color DestructiveBorder { get; }
        Color DestructiveTextNormal { get; }
        Color DestructiveTextPressed { get; }
        Color GradientBackgroundBorder { get; }
        /// <summary>
        /// This is the only member not typed Color, so code that reads every property as a Color
        /// must handle it separately.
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
