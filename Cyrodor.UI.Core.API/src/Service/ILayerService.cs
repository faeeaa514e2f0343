/*
 * Manages named foreground layers on the main window: layers are added, fetched, shown, hidden and
 * removed by string key, elements are placed into a layer by that key, and a default layer and
 * main layout can be set up or reset.
 */
using Cyrodor.UI.Core.API.LayoutCreator;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Service
{
    public interface ILayerService
    {
        IUIForegroundWindow MainLayer { get; }
        IMainLayerLayout MainLayerLayout { get; }
        IUIMainWindow MainWindow { get; }

        bool AddLayer(string layerKey, IUIForegroundWindow layer);
        void AddToLayer(string layerKey, IUIElement element);
        IUIForegroundWindow GetLayer(string layerKey);
        void HideLayer(string layerKey);
        void RemoveLayers();
        void Reset();
        void SetMainLayout(IMainLayerLayout mainLayout, IUIForegroundWindow layer);
        void SetupDefaultLayer();
        void ShowLayer(string layerKey);
    }
}
