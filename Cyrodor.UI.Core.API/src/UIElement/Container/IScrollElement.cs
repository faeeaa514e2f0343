/*
 * Scroll container that combines scroll style and scroll control, with snapping configured by item
 * size, padding and item count.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public interface IScrollElement : IUIElementContainer, IScrollStyle, IScrollProperty
    {
        void SetSnappingEnabled(bool enable, int itemSize, int padding, int itemCount);
    }
}
