/*
 * Lets an element collect shape layers to draw and clear them all at once.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Structure;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IShapeProperty
    {
        void AddShapeLayer(ShapeLayer shape);
        void ClearShapeLayers();
    }
}
