/*
 * Holds a native cell view and its controller, creates content from a height, a cell type and an
 * optional view, and sets an accessibility label.
 */
using System;
using Cyrodor.UI.Core.API.List.Controller;

namespace Cyrodor.UI.Core.API.List.View
{
    public interface ICellViewHolder : IDisposable
    {
        ICellNativeView View { get; }
        ICellController ViewModel { get; set; }

        void CreateContent(int height, string cellType, ICellNativeView cellView = null);
        void SetAccessibilityLabel(string label);
    }
}
