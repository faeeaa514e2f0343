/*
 * Adds or clears the shape layers drawn by a ShapeView, invalidating it after each change so it
 * redraws with the new set.
 */
using Cyrodor.UI.Android.API.Component;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;

namespace Cyrodor.UI.Android.API.Property
{
    public class ShapeImp : DisposablePropertyImp<ShapeView>, IShapePropertyImp
    {
        public void AddShapeLayer(ShapeLayer shape)
        {
            NativeView.AddShape(shape);
            NativeView.Invalidate();
        }

        public void ClearShapeLayers()
        {
            NativeView.ClearShapes();
            NativeView.Invalidate();
        }
    }
}
