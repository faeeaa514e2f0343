/*
 * Declares the onboarding colors: a plain background Color, five GradientInfo backgrounds, a
 * button background, and button and info text colors.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API.Values.ColorGetters
{
    public interface IOnboardingColors
    {
        Color Background { get; }
        GradientInfo Background1 { get; }
        GradientInfo Background2 { get; }
        GradientInfo Background3 { get; }
        GradientInfo Background4 { get; }
        GradientInfo Background5 { get; }
        Color ButtonBackground { get; }
        Color ButtonTextNormal { get; }
        Color ButtonTextPressed { get; }
        Color InfoText { get; }
    }
}
