using System;
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    /// <summary>
    /// The application window: layers are stacked on its native window in the order they are
    /// added, the last one on top.
    /// </summary>
    public class UIMainWindow : IUIMainWindow
    {
        private IUIMainWindowImp mainWindowImp;

        public UIMainWindow(IUIMainWindowImp mainWindowImp)
        {
            this.mainWindowImp = mainWindowImp ?? throw new ArgumentNullException(nameof(mainWindowImp));
        }

        public IDisposable NativeWindow => mainWindowImp.NativeWindow;

        public Color BackgroundColor
        {
            get => mainWindowImp.BackgroundColor;
            set => mainWindowImp.BackgroundColor = value;
        }

        /// <summary>
        /// The layer sits straight in the native window, so it takes the default layout once added.
        /// </summary>
        public void AddLayer(IUIForegroundWindow layer)
        {
            mainWindowImp.AddLayer(layer);
            layer.AddedToNativeView();
        }

        public void RemoveLayer(IUIForegroundWindow layer)
        {
            mainWindowImp.RemoveLayer(layer);
        }

        public void Dispose()
        {
            mainWindowImp?.Dispose();
            mainWindowImp = null;
        }
    }
}
