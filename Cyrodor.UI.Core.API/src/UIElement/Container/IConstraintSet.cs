/*
 * Collects layout constraints for the elements of a ConstraintContainer and applies them to it
 * with ApplyTo, or copies a container's existing constraints in with Clone. Callers connect sides
 * of elements with margins, center elements, fix or bound sizes, set percentage sizes and aspect
 * ratios, and build chains before applying.
 */
using Cyrodor.UI.Core.API.Property.Interface;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public interface IConstraintSet
    {
        void ApplyTo(ConstraintContainer constraintContainer);
        void CenterHorizontally(IUIElement element, IUIElement toElement = null);
        void CenterVertically(IUIElement element, IUIElement toElement = null);
        void Clear(IUIElement element);
        void Clear(IUIElement element, ConstraintSide side);
        void Clone(ConstraintContainer constraintContainer);
        /// <summary>
        /// The target is an INativeProperty rather than an IUIElement, so any native-backed object
        /// can anchor the connection; the margin defaults to 0.
        /// </summary>
        void Connect(IUIElement startElement, ConstraintSide startSide, INativeProperty endElement, ConstraintSide endSide, int margin = 0);
        void ConstrainHeight(IUIElement element, int height);
        void ConstrainMaxHeight(IUIElement element, int height);
        void ConstrainMaxWidth(IUIElement element, int width);
        void ConstrainMinHeight(IUIElement element, int height);
        void ConstrainMinWidth(IUIElement element, int width);
        void ConstrainPercentHeight(IUIElement element, float percent);
        void ConstrainPercentWidth(IUIElement element, float percent);
        void ConstrainWidth(IUIElement element, int width);
        void CreateChain(IChainElement chainElement, IUIElement[] chainedElements, IUIElement fillElement = null);
        void SetDimensionRatio(IUIElement element, Axis constrainedAxis, int widthValue, int heightValue);
    }
}
