/*
 * Gives an anchor's width and height, and maps its top-left corner into the coordinate space of a
 * reference element.
 */
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Component.ContextualMenu
{
    public interface IAnchor
    {
        float Height { get; }
        float Width { get; }

        Point ConvertTopLeftPointToView(IUIElement mainReference);
    }
}
