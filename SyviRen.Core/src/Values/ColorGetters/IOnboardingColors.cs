/*
 * Supplies onboarding colors: a background, button background with normal and pressed text, and
 * info text.
 */
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Core.Values.ColorGetters
{
    public interface IOnboardingColors
    {
        Color Background { get; }
        /// <summary>
        /// Background1 through Background5 are GradientInfo values, not plain colors, giving five
        /// separate gradients.
        /// </summary>
        GradientInfo Background1 { get; }
        GradientInfo Background2 { get; }
        GradientInfo Background3 { get; }
        GradientInfo Background4 { get; }
        GradientInfo Background5 { get; }
        Color ButtonBackground { get;  }
        Color ButtonTextNormal { get; }
        Color ButtonTextPressed { get; }
        Color InfoText { get; }
    }
}
