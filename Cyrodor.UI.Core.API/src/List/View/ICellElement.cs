/*
 * A container element for a cell, with a flag that enables or disables the cell.
 */
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.List.View
{
    public interface ICellElement : IUIElementContainer
    {
        bool CellEnabled { get; set; }
    }
}
