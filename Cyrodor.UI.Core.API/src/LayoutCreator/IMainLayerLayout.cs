/*
 * Supplies the main layout's header and view container, and attaches the layout to a foreground
 * window.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.LayoutCreator
{
    public interface IMainLayerLayout
    {
        HeaderElement Header { get; }

        void AddToMainLayer(IUIForegroundWindow mainLayer);
        IUIElementContainer ViewContainer { get; }
    }
}
