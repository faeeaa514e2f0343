/*
 * Adds a guideline or a barrier to a constraint container, with one overload for each.
 */
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IConstraintContainerProperty
    {
        void AddChild(IGuidelineElement guideline);
        void AddChild(IBarrierElement barrier);
    }
}
