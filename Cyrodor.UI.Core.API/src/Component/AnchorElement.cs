/*
 * Adapts a whole UI element to the anchor contract, so the anchor covers the element's full
 * bounds. Its position is the element's top-left corner, converted into the coordinate space of a
 * reference element and then shifted by a settable offset.
 */
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Component
{
    public class AnchorElement : IAnchor
    {
        private static readonly Point TOP_LEFT = new Point(0, 0);

        private readonly IUIElement element;

        /// <summary>
        /// Added to the converted corner on each call; it starts at (0,0), which leaves the corner
        /// unchanged.
        /// </summary>
        public Point Offset { get; set; } = new Point(0, 0);

        public AnchorElement(IUIElement element)
        {
            this.element = element;
        }

        /// <summary>
        /// Width and Height are read from the element on each access, so later resizes of the
        /// element are seen.
        /// </summary>
        public float Height => element.Height;

        public float Width => element.Width;

        public Point ConvertTopLeftPointToView(IUIElement mainReference)
        {
            var point = element.ConvertPointToView(TOP_LEFT, mainReference);
            // Example: a corner converted to (10,20) with Offset (5,-3) returns (15,17).
            point.X = point.X + Offset.X;
            point.Y = point.Y + Offset.Y;
            return point;
        }
    }
}
