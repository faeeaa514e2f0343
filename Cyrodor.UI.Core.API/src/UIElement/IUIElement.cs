/*
 * Base contract for every UI element, merging style, graphics, visibility, spacing, layout,
 * accessibility, enabled, click, position, frame and native access. It adds a read-only parent, an
 * absolute positioning switch, layout and style application, and a callback for when the element
 * joins a native view.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style;

namespace Cyrodor.UI.Core.API.UIElement
{
    public interface IUIElement: Style.Interface.IUIElementStyle, IGraphicProperty, IVisibilityProperty, IPaddingProperty, IMarginProperty, ILayoutParams, IAccessibilityProperty, IEnabled, IClickableProperty, IPositionProperty, IFrameProperty, INativeProperty, System.IDisposable
    {
        IUIElementContainer Parent { get; }
        bool UseAbsolutePositioning { get; set; }

        void AddedToNativeView();
        void ApplyLayoutParams(ILayoutParams layoutParams);
        void ApplyStyle(IUIElementStyleProxy style);
    }
}
