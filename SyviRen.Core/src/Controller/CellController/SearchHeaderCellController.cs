/*
 * Controls a header row for one group of search results. It shows the group name, the query in
 * double quotes and, when the model's flag is set, a view-all label with an accessory button.
 * OnCellCreated caches the four view elements that the binding callbacks write to, so those
 * callbacks rely on it having run first. Making view-all visible also makes the whole cell
 * clickable, and a click reports the model's result type and paginated list to
 * OnViewAllClickAction.
 */
using System;
using Communication.Galaxie.Model;
using SyviRen.Core.Model.CellModel;
using SyviRen.Core.Model;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.List.Controller;

namespace SyviRen.Core.Controller.CellController
{
  public class SearchHeaderCellController : CyrodorCellController
  {
    private readonly ISearchHeaderCellViewHolder searchHeaderCellViewHolder = new SyviRen.Core.View.CellView.SearchHeaderCellView();

    /// <summary>
    /// These four are null until OnCellCreated copies them from the view holder.
    /// </summary>
    private IImageElement accessoryButton;
    private ITextElement headerLabel;
    private ITextElement queryLabel;
    private ITextElement viewAllLabel;

    public override ICellNativeView CellView => searchHeaderCellViewHolder.View;

    public Action<SearchItemType, PaginatedList> OnViewAllClickAction { get; set; }

    protected override ICellViewHolder CellViewHolder => searchHeaderCellViewHolder;

    protected override void DoBinding(Cyrodor.UI.Core.API.Utils.Binding bindingView)
    {
      bindingView.Bind<SearchResultCellModel, string>(c => c.PropertyName, UpdateHeader);
      bindingView.Bind<SearchResultCellModel, string>(c => c.PropertyValue, UpdateQueryText);
      bindingView.Bind<SearchResultCellModel, bool?>(c => c.ShowViewAll, UpdateViewAllVisibility);
    }

    protected override void OnCellCreated()
    {
      headerLabel = searchHeaderCellViewHolder.HeaderLabel;
      queryLabel = searchHeaderCellViewHolder.QueryTextLabel;
      viewAllLabel = searchHeaderCellViewHolder.ViewMoreLabel;
      accessoryButton = searchHeaderCellViewHolder.AccessoryButton;
    }

    private void UpdateHeader(string old, string headerText)
    {
      headerLabel.Text = headerText;
    }

    private void UpdateQueryText(string old, string queryText)
    {
      // For example, a query of rock is shown as "rock", with the quotes included.
      queryLabel.Text = "\"" + queryText + "\"";
    }

    private void UpdateViewAllVisibility(bool? old, bool? value)
    {
      // A null value counts as false, so an unset flag hides both view-all parts.
      var isVisible = value != null && value.Value;
      viewAllLabel.Visibility = isVisible ? Visibility.Visible : Visibility.Invisible;
      accessoryButton.Visibility = isVisible ? Visibility.Visible : Visibility.Invisible;
      // Passing a null action while hidden removes any click handler left from an earlier binding.
      // When visible, the handler reads CellModel at click time, so it reports the model bound
      // then.
      searchHeaderCellViewHolder.Cell.SetClickAction(!isVisible ? (Action) null : () =>
      {
        var searchResultCellModel = (SearchResultCellModel) CellModel;
        OnViewAllClickAction.Invoke(searchResultCellModel.Type, searchResultCellModel.PaginatedList);
      });
    }
  }
}
