/*
 * Anchors to a rectangular part of an element rather than to the whole of it. The anchor's size is
 * the rectangle's size, and its position is the rectangle's top-left corner converted from the
 * element's local coordinates into a reference element's space. No offset is applied.
 */
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.UIElement;
using Point = Cyrodor.UI.Core.API.Structure.Point;
using Rectangle = Cyrodor.UI.Core.API.Structure.Rectangle;

namespace Cyrodor.UI.Core.API.Component
{
    public class AnchorElementSubset : IAnchor
    {
        private readonly IUIElement element;

        /// <summary>
        /// Given in the element's own coordinates, and kept as passed at construction for the life
        /// of the anchor.
        /// </summary>
        private readonly Rectangle rectangle;

        public AnchorElementSubset(IUIElement element, Rectangle rectangle)
        {
            this.element = element;
            this.rectangle = rectangle;
        }

        public float Height => rectangle.Height;

        public float Width => rectangle.Width;

        public Point ConvertTopLeftPointToView(IUIElement mainReference)
        {
            // Only the corner goes through the conversion; Width and Height come straight from the
            // rectangle, so any scaling the conversion applies does not change the reported size.
            return element.ConvertPointToView(new Point(rectangle.Left, rectangle.Top),
                mainReference);
        }
    }
}
