/*
 * Converts a point from one element's coordinate space into another element's.
 */
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Extension
{
    public interface IUIElementExtensionImp
    {
        Point ConvertPointToView(IUIElement element, Point point, IUIElement toElement);
    }
}
