/*
 * Base for cell view holders that build a UICellElement and let subclasses fill it. CreateContent
 * makes the element at the given height, using the cell type as reuse identifier, and then calls
 * CreateCellComponents. The controller is stored on the native view, so View and ViewModel only
 * work once content has been created.
 */
using Cyrodor.UI.Core.API.List.Controller;
using System;

namespace Cyrodor.UI.Core.API.List.View
{
    public abstract class CrossCellViewHolder : ICellViewHolder
    {
        protected UICellElement CellView { get; private set; }

        /// <summary>
        /// The cast throws if the element's native view is not an ICellNativeView.
        /// </summary>
        public ICellNativeView View => (ICellNativeView)CellView.NativeElement;

        public ICellController ViewModel { get => View.CellController; set => View.CellController = value; }

        public void CreateContent(int height, string cellType, ICellNativeView cellView = null)
        {
            // Order matters: CellView must exist before subclasses add components to it.
            CreateCellView(height, cellType);
            CreateCellComponents();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void SetAccessibilityLabel(string label)
        {
            CellView.AccessibilityLabel = label;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CellView = null;
            }
        }

        protected abstract void CreateCellComponents();

        void CreateCellView(int height, string reuseIdentifier)
        {
            CellView = new UICellElement(height, reuseIdentifier);
        }
    }
}
