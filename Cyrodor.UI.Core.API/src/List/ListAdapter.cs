/*
 * Adapts an immutable list of cell models to a native list view. The view asks GetItemCount and
 * then GetCellView for each position. Each position is bound to a cell controller, either made by
 * the supplied factory or taken from a recycled view. When HasNextPage is set, one extra row past
 * the last item shows a shared loading cell, and asking for that row triggers GetNextPage.
 * Non-reusable models keep one controller each, cached by model, while reusable ones go through
 * view recycling. Highlighting is tracked in previouslyHighlightedCells and applied both on click
 * and, posted to the UI thread, after each bind.
 */
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.List.Selector;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace Cyrodor.UI.Core.API.List
{
    public class ListAdapter : IListAdapter
    {
        /// <summary>
        /// Passed as the cell type for non-reusable models, so their views get a null reuse
        /// identifier instead of the item type name.
        /// </summary>
        public const string NOT_REUSABLE_CELL_TYPE = null;

        public IAnimatedListSelector AnimatedSelector { get; set; }

        /// <summary>
        /// A null assignment is ignored, so the factory can be replaced but never cleared.
        /// </summary>
        public Func<ICellModel, ICellController> CreateCellViewModel
        {
            get => createViewModelFunc;
            set
            {
                if (value != null)
                {
                    createViewModelFunc = value;
                }
            }
        }

        public IUIElement EmptyElement { get; set; }

        public Action GetNextPage { get; set; }

        public bool HasNextPage { get; set; }

        public bool HighlightSelection { get; set; }

        public IImmutableList<ICellModel> ItemList
        {
            get => itemList;
            set
            {
                itemList = value;

                // Highlight tracking is reset on a new list only when paging is off; with paging
                // on, cells highlighted before the list grew stay tracked.
                if (!pagingEnabled)
                {
                    previouslyHighlightedCells.Clear();
                }
            }
        }

        public bool PagingEnabled
        {
            get => pagingEnabled;
            set
            {
                pagingEnabled = value;
                // Each assignment builds a fresh loading cell at LoadingCellController.Height with
                // no cell type and no recycled view.
                loadingCellController = new LoadingCellController();
                loadingCellController.Create(LoadingCellController.Height, null, null);
            }
        }

        public bool SelectAllCells { get; set; }

        /// <summary>
        /// -1 means no pending initial highlight; ApplyInitialHighlight sets it back to -1 once
        /// that position has been bound.
        /// </summary>
        public int InitialHighlightPosition { get; set; } = -1;

        /// <summary>
        /// Every controller this adapter created, kept so ClearCellControllers can dispose them.
        /// </summary>
        readonly List<ICellController> cellControllers = new List<ICellController>();
        readonly Func<ICellModel, float> getHeightForRow;
        /// <summary>
        /// Keyed by model, so each non-reusable model is built once and its view is returned on
        /// later requests.
        /// </summary>
        readonly Dictionary<IListItemData, ICellController> notReusableCells = new Dictionary<IListItemData, ICellController>();

        List<IHighlightableCell> previouslyHighlightedCells = new List<IHighlightableCell>();

        private Func<ICellModel, ICellController> createViewModelFunc;
        private IImmutableList<ICellModel> itemList;
        private LoadingCellController loadingCellController;
        private bool pagingEnabled;
        private IUIThreadQueue uiThread;

        public ListAdapter(Func<ICellModel, ICellController> aCreateViewModelFunc, Func<ICellModel, float> heightForRow)
        {
            createViewModelFunc = aCreateViewModelFunc;
            getHeightForRow = heightForRow;
            // Resolved once at construction and used to post highlight work after a bind.
            uiThread = ServiceLocator.GetService<IUIThreadQueue>();
        }

        /// <summary>
        /// Disposes every created controller and empties the non-reusable cache, so the next
        /// GetCellView builds fresh controllers.
        /// </summary>
        public void ClearCellControllers()
        {
            foreach (ICellController cellController in cellControllers)
            {
                cellController.Dispose();
            }

            cellControllers.Clear();
            notReusableCells.Clear();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// position must be below ItemList.Count; the loader row has no model, and ElementAt throws
        /// for it.
        /// </summary>
        public float GetCellHeight(int position)
        {
            return getHeightForRow(ItemList.ElementAt(position));
        }

        /// <summary>
        /// Tries these in order: the loader row, then a cached non-reusable controller, then a new
        /// controller when the recycled view has none, and otherwise the recycled view's own
        /// controller.
        /// </summary>
        public ICellNativeView GetCellView(ICellNativeView reusableCellView, int position)
        {
            ICellController cellController;
            ICellNativeView cellNativeView = GetLoadingCellView(position);

            if (cellNativeView != null)
            {
                return cellNativeView;
            }

            ICellModel cellModel = ItemList.ElementAt(position);

            // A cached non-reusable cell is returned without being rebound to its model or
            // highlighted again.
            if (!cellModel.Reusable)
            {
                notReusableCells.TryGetValue(cellModel, out cellController);
                if (cellController != null)
                {
                    return cellController.CellView;
                }
            }

            ICellNativeView reusableCell = reusableCellView;
            // A recycled view that never got a controller is treated like no view and passed to
            // Create to be filled in.
            if (reusableCell?.CellController == null)
            {
                cellController = createViewModelFunc(cellModel);

                // Height is truncated to int, so 44.7 becomes 44.
                cellController.Create((int)getHeightForRow(cellModel), cellModel.Reusable ? cellModel.ItemType.ToString() : NOT_REUSABLE_CELL_TYPE, reusableCell);
                cellControllers.Add(cellController);
                reusableCell = cellController.CellView;
                if (!cellModel.Reusable)
                {
                    notReusableCells.Add(cellModel, cellController);
                }
            }
            else
            {
                cellController = reusableCell.CellController;
            }

            // Signals reuse whenever the list passed a view, including the case above where that
            // view just received a new controller.
            if (reusableCellView != null)
            {
                cellController.OnCellBeingReused();
            }

            cellController.SetCellModel(cellModel);
            // Posted rather than run now, so the highlight and the AnimatedSelector call happen
            // after the view has been returned.
            uiThread.Post(() => ApplyInitialHighlight(cellController, position));

            return reusableCell;
        }

        /// <summary>
        /// Also shows or hides EmptyElement as a side effect. With 20 items and HasNextPage this
        /// returns 21, and position 20 becomes the loader. With 0 items it returns 0, so no loader
        /// appears and GetNextPage is never requested for an empty list.
        /// </summary>
        public int GetItemCount()
        {
            AdjustEmptyViewVisibility();

            if (HasNextPage)
            {
                if (ItemList?.Count > 0)
                {
                    return ItemList.Count + 1;
                }
            }

            return ItemList?.Count ?? 0;
        }

        public void OnItemClick(ICellNativeView cellView)
        {
            // A click ends select-all mode, so later binds no longer select every cell.
            SelectAllCells = false;
            cellView.CellController.OnCellClick();
            HighlightCell(cellView);
        }

        /// <summary>
        /// Disposes the controllers before dropping the highlight list and the UI queue; the
        /// adapter is not usable afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearCellControllers();
                previouslyHighlightedCells.Clear();
                previouslyHighlightedCells = null;
                GetNextPage = null;
                cellControllers.Clear();
                itemList = null;
                uiThread = null;
            }
        }

        private void AdjustEmptyViewVisibility()
        {
            if (EmptyElement != null)
            {
                // A null list also hides the empty element; only a loaded list with zero items
                // shows it.
                if (ItemList == null || ItemList.Count > 0)
                {
                    EmptyElement.Visibility = Visibility.Gone;
                }
                else
                {
                    EmptyElement.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after a bind. It selects the cell when it is at the initial
        /// position or select-all is on, and records it so a later click can deselect it.
        /// </summary>
        private void ApplyInitialHighlight(ICellController cellController, int position)
        {
            if (HighlightSelection)
            {
                if (cellController is IHighlightableCell highlightableCell)
                {
                    if (position == InitialHighlightPosition || SelectAllCells)
                    {
                        highlightableCell.OnCellSelection();
                        previouslyHighlightedCells.Add(highlightableCell);
                    }
                }
            }

            // The initial position is consumed on its first bind, and AnimatedSelector is told
            // even when HighlightSelection is off.
            if (position == InitialHighlightPosition)
            {
                InitialHighlightPosition = -1;
                AnimatedSelector?.SelectedCell(cellController.CellView);
            }
        }

        /// <summary>
        /// Returns null for ordinary rows. GetNextPage fires on every request for the loader row,
        /// so the callback must tolerate repeated calls while a page loads. The loader controller
        /// is built here if PagingEnabled was never set.
        /// </summary>
        private ICellNativeView GetLoadingCellView(int position)
        {
            if (ShouldShowLoader(position))
            {
                GetNextPage?.Invoke();
                if (loadingCellController == null)
                {
                    loadingCellController = new LoadingCellController();
                    loadingCellController.Create(LoadingCellController.Height, null, null);
                }

                return loadingCellController.CellView;
            }

            return null;
        }

        /// <summary>
        /// AnimatedSelector hears of every click, but only IHighlightableCell controllers change
        /// their highlight.
        /// </summary>
        private void HighlightCell(ICellNativeView cellView)
        {
            AnimatedSelector?.SelectedCell(cellView);

            if (!(cellView.CellController is IHighlightableCell cellToHighlight))
            {
                return;
            }

            if (HighlightSelection)
            {
                // Deselects every earlier cell first, so at most the clicked one stays selected.
                foreach (IHighlightableCell highlightableCell in previouslyHighlightedCells)
                {
                    highlightableCell.OnCellDeselection();
                }

                previouslyHighlightedCells.Clear();
                cellToHighlight.OnCellSelection();
                previouslyHighlightedCells.Add(cellToHighlight);
            }
        }

        /// <summary>
        /// True only for the position just past the last item of a non-empty list. It does not
        /// check HasNextPage and relies on GetItemCount to offer that position only when more pages
        /// exist.
        /// </summary>
        private bool ShouldShowLoader(int position)
        {
            return ItemList?.Count > 0 && position == ItemList.Count;
        }
    }
}
