/*
 * Builds a UI element out of stacked shape layers. Each constructor gets a shape property
 * implementor for this instance from the shared PropertyImplementorFactory. AddShapeLayer and
 * ClearShapeLayers pass straight through to that implementor. Style data goes to the base
 * UIElement as an implementor type plus a style proxy.
 */
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using System;


namespace Cyrodor.UI.Core.API.UIElement
{
    public class ShapeElement : UIElement, IShapeElement
    {
        /// <summary>
        /// Uses the static Style, so every element built this way shares one style proxy object.
        /// </summary>
        public ShapeElement() : base(typeof(IUIElementStyleImplementor), Style)
        {
            shapeImp = PropertyImplementorFactory.Instance.MakeProperty<IShapePropertyImp>(this);
        }

        public ShapeElement(IUIElementStyleProxy style) : base(typeof(IUIElementStyleImplementor), style)
        {
            shapeImp = PropertyImplementorFactory.Instance.MakeProperty<IShapePropertyImp>(this);
        }

        public void AddShapeLayer(ShapeLayer shape)
        {
            shapeImp.AddShapeLayer(shape);
        }
        public void ClearShapeLayers()
        {
            shapeImp.ClearShapeLayers();
        }

        /// <summary>
        /// Lets a subclass choose its own style implementor type while keeping the shape
        /// implementor setup.
        /// </summary>
        protected ShapeElement(Type styleImpType, IUIElementStyleProxy style) : base(styleImpType, style)
        {
            shapeImp = PropertyImplementorFactory.Instance.MakeProperty<IShapePropertyImp>(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                shapeImp?.Dispose();
                // Nulling the field, together with the null-conditional call above, lets a second
                // Dispose run without throwing.
                shapeImp = null;
            }
            base.Dispose(disposing);
        }

        public static IUIElementStyleProxy Style { get; } = new UIElementStyle();

        IShapePropertyImp shapeImp;
    }
}
