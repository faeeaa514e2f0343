/*
 * Controls a layer that holds a preroll ad container, with show, hide and reset operations.
 */
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.Implementation
{
    public interface IPrerollLayerManager
    {
        IUIElementContainer AdContainer { get; }
        void Hide();
        void Reset();
        void Show();
    }
}
