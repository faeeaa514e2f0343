using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement
{
    /// <summary>
    /// Element drawing shape layers.
    /// </summary>
    public interface IShapeElement : IUIElement, IShapeProperty
    {
    }
}
