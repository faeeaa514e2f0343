/*
 * Feeds a list from an immutable list of cell models. CreateCellViewModel maps a model to its cell
 * controller. The adapter answers the item count, and the cell height and cell view for each
 * position, and it handles item clicks. It also carries paging state (PagingEnabled, HasNextPage,
 * GetNextPage), an empty-state element, an animated selector and highlight settings.
 */
using System;
using System.Collections.Immutable;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.List.Selector;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.List
{
    public interface IListAdapter : IDisposable
    {
        IAnimatedListSelector AnimatedSelector { get; set; }
        Func<ICellModel, ICellController> CreateCellViewModel { get; set; }
        IUIElement EmptyElement { get; set; }
        Action GetNextPage { get; set; }
        bool HasNextPage { get; set; }
        bool HighlightSelection { get; set; }
        int InitialHighlightPosition { get; set; }
        IImmutableList<ICellModel> ItemList { get; set; }
        bool PagingEnabled { get; set; }
        bool SelectAllCells { get; set; }

        void ClearCellControllers();
        float GetCellHeight(int position);
        ICellNativeView GetCellView(ICellNativeView reusableNativeCell, int position);
        int GetItemCount();
        void OnItemClick(ICellNativeView sender);
    }
}
