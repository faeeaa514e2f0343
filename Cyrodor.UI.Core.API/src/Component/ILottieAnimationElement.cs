using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Component
{
    /// <summary>
    /// Element playing a lottie animation.
    /// </summary>
    public interface ILottieAnimationElement : IConstraintContainerElement
    {
    }
}
