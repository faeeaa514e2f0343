/*
 * Disposable holder that builds its UI element on request through CreateView.
 */
using System;

using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.View
{
    public interface IViewHolder: IDisposable
    {
        IUIElement CreateView();
    }
}
