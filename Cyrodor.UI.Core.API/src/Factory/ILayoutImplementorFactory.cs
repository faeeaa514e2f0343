/*
 * Makes a layout property for an element in one of three kinds: absolute, constraint or linear.
 * Only the linear kind returns the richer ILinearLayoutProperty.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Factory
{
    public interface ILayoutImplementorFactory
    {
        ILayoutProperty MakeAbsoluteLayoutProperty(IUIElement element);
        ILayoutProperty MakeConstraintLayoutProperty(IUIElement element);
        ILinearLayoutProperty MakeLinearLayoutProperty(IUIElement element);
    }
}
