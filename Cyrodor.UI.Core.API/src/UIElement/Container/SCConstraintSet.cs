/*
 * SCConstraintSet exposes the IConstraintSet operations by forwarding every call, unchanged, to an
 * implementation resolved from the ServiceLocator. Callers describe constraints on elements with
 * this object: connections, sizes, centring, chains and ratios. They then push the result into a
 * ConstraintContainer with ApplyTo, or read a container's existing state with Clone. The public
 * constants let callers pass special values to the size methods and to the centring targets. The
 * wrapper keeps no state of its own, so all the behaviour comes from the resolved implementation.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public class SCConstraintSet : IConstraintSet
    {
        public const int MATCH_CONSTRAINT = -1;
        /// <summary>
        /// PARENT is null, so the centring defaults pass null to the implementation, and the
        /// implementation decides what a null target means.
        /// </summary>
        public const IUIElement PARENT = null;
        public const int WRAP = -2;

        /// <summary>
        /// This is resolved once per instance, when the field initializer runs, so each
        /// SCConstraintSet keeps whatever implementation the locator returned at that moment.
        /// </summary>
        private readonly IConstraintSet constraintSetImp = ServiceLocator.GetService<IConstraintSet>();

        public void ApplyTo(ConstraintContainer constraintContainer)
        {
            constraintSetImp.ApplyTo(constraintContainer);
        }

        public void CenterHorizontally(IUIElement element,
            IUIElement toElement = PARENT)
        {
            constraintSetImp.CenterHorizontally(element, toElement);
        }

        public void CenterVertically(IUIElement element,
            IUIElement toElement = PARENT)
        {
            constraintSetImp.CenterVertically(element, toElement);
        }

        public void Clear(IUIElement element)
        {
            constraintSetImp.Clear(element);
        }

        public void Clear(IUIElement element, ConstraintSide side)
        {
            constraintSetImp.Clear(element, side);
        }

        public void Clone(ConstraintContainer constraintContainer)
        {
            constraintSetImp.Clone(constraintContainer);
        }

        /// <summary>
        /// The end target is typed INativeProperty rather than IUIElement, so any object with that
        /// interface can be an anchor; UIElement implements it.
        /// </summary>
        public void Connect(IUIElement startElement,
            ConstraintSide startSide, INativeProperty endElement, ConstraintSide endSide,
            int margin = 0)
        {
            constraintSetImp.Connect(startElement, startSide, endElement, endSide, margin);
        }

        public void ConstrainHeight(IUIElement element,
            int height)
        {
            constraintSetImp.ConstrainHeight(element, height);
        }

        public void ConstrainMaxHeight(IUIElement element,
            int height)
        {
            constraintSetImp.ConstrainMaxHeight(element, height);
        }

        public void ConstrainMaxWidth(IUIElement element,
            int width)
        {
            constraintSetImp.ConstrainMaxWidth(element, width);
        }

        public void ConstrainMinHeight(IUIElement element,
            int height)
        {
            constraintSetImp.ConstrainMinHeight(element, height);
        }

        public void ConstrainMinWidth(IUIElement element,
            int width)
        {
            constraintSetImp.ConstrainMinWidth(element, width);
        }

        public void ConstrainPercentHeight(IUIElement element,
            float percent)
        {
            constraintSetImp.ConstrainPercentHeight(element, percent);
        }

        public void ConstrainPercentWidth(IUIElement element,
            float percent)
        {
            constraintSetImp.ConstrainPercentWidth(element, percent);
        }

        public void ConstrainWidth(IUIElement element,
            int width)
        {
            constraintSetImp.ConstrainWidth(element, width);
        }

        /// <summary>
        /// fillElement defaults to null and is passed on as is, so leaving it out is the
        /// implementation's concern.
        /// </summary>
        public void CreateChain(IChainElement chainElement,
            IUIElement[] chainedElements, IUIElement fillElement = null)
        {
            constraintSetImp.CreateChain(chainElement, chainedElements, fillElement);
        }

        public void SetDimensionRatio(IUIElement element,
            Axis constrainedAxis, int widthValue, int heightValue)
        {
            constraintSetImp.SetDimensionRatio(element, constrainedAxis, widthValue, heightValue);
        }
    }
}
