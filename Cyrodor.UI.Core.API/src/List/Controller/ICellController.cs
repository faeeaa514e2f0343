/*
 * A disposable controller behind a list cell. Create takes a height, a cell type and an optional
 * existing native view (default null), and SetCellModel supplies its data. Reuse and click hooks,
 * plus a write-only click callback, complete it.
 */
using System;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.List.View;

namespace Cyrodor.UI.Core.API.List.Controller
{
    public interface ICellController : IDisposable
    {
        ICellNativeView CellView { get; }
        Action<ICellNativeView> OnCellClickAction { set; }

        void Create(int height, string cellType, ICellNativeView cellview = null);

        void OnCellBeingReused();

        void OnCellClick();

        void SetCellModel(ICellModel cellModel);
    }
}
