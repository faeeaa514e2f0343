/*
 * Drives a search-result header cell by binding the cell model's property name, property value and
 * view-all flag to the header label, the quoted query label and the view-all controls.
 * OnCellCreated caches the labels and accessory button from the view holder, and the update
 * handlers rely on that cache. When view-all is shown, tapping the cell passes the model's search
 * type and paginated list to OnViewAllClickAction.
 */
using Communication.Galaxie.Model;
using SyviRen.UI.Core.API.Model;
using SyviRen.UI.Core.API.Model.CellModel;
using SyviRen.UI.Core.API.View.CellView;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;
using System;
using Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility;

namespace SyviRen.UI.Core.API.Controller.CellController
{
    public class SearchHeaderCellController : CyrodorCellController
    {
        public override ICellNativeView CellView => searchHeaderCellViewHolder.View;

        private IImageElement accessoryButton;
        private ITextElement headerLabel;
        private ITextElement queryLabel;
        private ITextElement viewAllLabel;

        public Action<SearchItemType, PaginatedList> OnViewAllClickAction { get; set; }

        private readonly ISearchHeaderCellViewHolder searchHeaderCellViewHolder = new SearchHeaderCellView();
        protected override ICellViewHolder CellViewHolder => searchHeaderCellViewHolder;

        protected override void DoBinding(Binding bindingView)
        {
            bindingView.Bind<SearchResultCellModel, string>(c => c.PropertyName, UpdateHeader);
            bindingView.Bind<SearchResultCellModel, string>(c => c.PropertyValue, UpdateQueryText);
            bindingView.Bind<SearchResultCellModel, bool?>(c => c.ShowViewAll, UpdateViewAllVisibility);
        }

        protected override void OnCellCreated()
        {
            // These fields must be filled before any binding update fires, since every handler
            // writes to them directly.
            this.headerLabel = searchHeaderCellViewHolder.HeaderLabel;
            this.queryLabel = searchHeaderCellViewHolder.QueryTextLabel;
            this.viewAllLabel = searchHeaderCellViewHolder.ViewMoreLabel;
            this.accessoryButton = searchHeaderCellViewHolder.AccessoryButton;
        }

        private void UpdateHeader(string old, string headerText)
        {
            headerLabel.Text = headerText;
        }

        private void UpdateQueryText(string old, string queryText)
        {
            // The query is wrapped in double quotes, so abc is displayed as "abc".
            queryLabel.Text = "\"" + queryText + "\"";
        }

        private void UpdateViewAllVisibility(bool? old, bool? value)
        {
            // A null flag counts as false, which hides the view-all label and the accessory
            // button.
            bool show = value == true;

            viewAllLabel.Visibility = show ? Visibility.VISIBLE : Visibility.GONE;
            accessoryButton.Visibility = show ? Visibility.VISIBLE : Visibility.GONE;
            // The tap action reads CellModel when the tap happens, not when the flag is bound, so
            // it uses whatever model the cell holds at that moment. OnViewAllClickAction must be
            // set by then. When view-all is hidden, the click action is cleared with null.
            searchHeaderCellViewHolder.Cell.SetClickAction(show
                ? () => { OnViewAllClickAction.Invoke(((SearchResultCellModel)CellModel).Type, ((SearchResultCellModel)CellModel).PaginatedList); }
                : (Action)null, true);
        }
    }
}
