/*
 * Drives a song-browsing list page whose era, genre, language and sort settings live on the model
 * and are read and written through pass-through properties. When the view is created, it is told
 * which filter buttons to show. Pressing a filter opens a popup through the FilterSelector, which
 * calls ApplyNewFilter with the chosen filter so the model and the filter label are both updated.
 * Changes to the model's SKListItem are bound to OnSKItemReceived, which copies the item's name
 * and details into the header.
 */
using System;
using Communication.Galaxie;
using SyviRen.Core.Component;
using SyviRen.Core.Filter;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Menu;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Controller
{
	public class BrowseController : ListBaseController<BrowseModel, IBrowseView>
	{
		protected readonly FilterSelector   FilterSelector;

		public BrowseController(BrowseModel model, IBrowseView viewHolder, ListBaseControllerParams constructorParams, FilterSelector filterSelector) : base(model, viewHolder, constructorParams)
		{
			FilterSelector = InstanceHolder.Hold(filterSelector);
			PageID = "Page_BrowseSongList";
		}
		public string EraFilter
		{
			get { return Model.EraFilter; }
			set { Model.EraFilter = value; }
		}

		public string GenreFilter
		{
			get { return Model.GenreFilter; }
			set { Model.GenreFilter = value; }
		}

		public string LanguageFilter
		{
			get { return Model.LanguageFilter; }
			set { Model.LanguageFilter = value; }
		}

		public SortCriteria SortCriteria
		{
			get { return Model.SortCriteria; }
			set { Model.SortCriteria = value; }
		}

		/// <summary>
		/// Passed into the filter popup data; subclasses override it to describe a different list
		/// type.
		/// </summary>
		protected virtual ListType ListType
		{
			get { return ListType.Song; }
		}
		
		protected override void DoBinding(Cyrodor.UI.Core.API.Utils.Binding bindingView)
		{
			base.DoBinding(bindingView);
			bindingView.Bind(nameof(Model.SKListItem), OnSKItemReceived);
		}

		protected override void OnCreateView()
		{
			// The filter set is assigned before base.OnCreateView runs.
			ViewHolder.FiltersUsed = GetFilterUsed();
			base.OnCreateView();
		}

		protected virtual FilterTypes GetFilterUsed()
		{
			// Sort is always offered, while era, genre and language are each offered only when
			// their current filter is null or empty; with EraFilter set and the other two empty,
			// the result is Sort | Genre | Language.
			return FilterTypes.Sort | (string.IsNullOrEmpty(EraFilter) ? FilterTypes.Era : FilterTypes.None) | (string.IsNullOrEmpty(GenreFilter) ? FilterTypes.Genre : FilterTypes.None) | (string.IsNullOrEmpty(LanguageFilter) ? FilterTypes.Language : FilterTypes.None);
		}

		protected override void SetupView()
		{
			base.SetupView();
			ViewHolder.SetOnFilterPressed(ViewHolderOnFilterPressed);
		}

		private void ApplyNewFilter(FilterData filterToApply)
		{
			Model.ApplyNewFilter(filterToApply);
			ViewHolder.UpdateFilterLabel(filterToApply);
		}

		private void OnSKItemReceived()
		{
			// A null item is ignored, so the header keeps whatever title it already had.
			if (Model.SKListItem != null)
			{
				NavigationController.Header.SetTitle(Model.SKListItem.Name);
				HeaderComponents.Title = Model.SKListItem?.Name;
				ViewHolder.SetHeaderInfo(Model.SKListItem);
			}
		}

		private void ViewHolderOnFilterPressed(FilterTypes filterType)
		{
			string filterSet = string.Empty;
			// Only a single flag is handled: None and Sort pass an empty current value, and Era,
			// Genre and Language pass their current filter. Anything else, including a combination
			// of flags, throws ArgumentOutOfRangeException.
			switch (filterType)
			{
				case FilterTypes.None:
				case FilterTypes.Sort:
					break;
				case FilterTypes.Era:
					filterSet = EraFilter;
					break;
				case FilterTypes.Genre:
					filterSet = GenreFilter;
					break;
				case FilterTypes.Language:
					filterSet = LanguageFilter;
					break;
				default:
					throw new ArgumentOutOfRangeException("filterType", filterType, null);
			}
			
			FilterPopUpData data = new FilterPopUpData(filterType, filterSet, SortCriteria, ListType);
			// ApplyNewFilter is the callback the selector invokes with the user's choice.
			FilterSelector.MakeFilterPopUpContainer(data, ApplyNewFilter);
		}
	}
}
