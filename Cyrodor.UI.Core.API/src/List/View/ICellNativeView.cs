/*
 * A disposable native cell view that links to its cell controller and can be enabled or disabled.
 */
using System;
using Cyrodor.UI.Core.API.List.Controller;

namespace Cyrodor.UI.Core.API.List.View
{
    public interface ICellNativeView : IDisposable
    {
        ICellController CellController { get; set; }

        void SetEnabled(bool enabled);
    }
}
