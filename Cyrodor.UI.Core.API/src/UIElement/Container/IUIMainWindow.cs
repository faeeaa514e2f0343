/*
 * Top-level window that wraps a disposable native window, has a background color, and has
 * foreground layers added or removed.
 */
using System;

using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Core.API.UIElement.Container
{
    public interface IUIMainWindow: IDisposable
    {
        IDisposable NativeWindow { get; }

        Color BackgroundColor { get; set; }

	    void AddLayer(IUIForegroundWindow layer);

	    void RemoveLayer(IUIForegroundWindow layer);
    }
}
