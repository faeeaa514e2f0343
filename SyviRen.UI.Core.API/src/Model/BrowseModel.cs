/*
 * Loads a paginated song list filtered by genre, language and era and ordered by SortCriteria. The
 * same filter values feed two requests: the header info and the list itself. ApplyNewFilter
 * changes one criterion and reloads only when its value actually changed. OnCreate and Retry fetch
 * the header alongside the base loading.
 */
using System.Collections.Immutable;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.API;
using SyviRen.Core.API.Model;
using SyviRen.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Model
{
	public class BrowseModel : PaginatedSongListModel
	{
		public string ArtistID { get; set; }
		public string EraFilter { get; set; }
		public string GenreFilter { get; set; }
		public string LanguageFilter { get; set; }
        /// <summary>
        /// New models start sorted by artist, then by title ascending.
        /// </summary>
        public SortCriteria SortCriteria { get; set; } = SortCriteria.ByArtistThenTitleAscending;

        public BrowseModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery, IAccount account)
			: base(uiThread, remoteQuery, account)
		{
		}

		/// <summary>
		/// Change notification is raised even when the value is unchanged. For example, applying
		/// Genre "x" when GenreFilter is already "x" notifies but does not reload. Unknown filter
		/// types return without any change.
		/// </summary>
		public virtual void ApplyNewFilter(FilterData filterToApply)
		{
			var isNewFilter = false;

			switch (filterToApply.FilterType)
			{
				case FilterTypes.Sort:
					isNewFilter = SortCriteria != filterToApply.CriteriaID;
					SortCriteria = filterToApply.CriteriaID;
                    NotifyPropertyChanged(nameof(SortCriteria));
					break;
				case FilterTypes.Era:
					isNewFilter = EraFilter != filterToApply.ID;
					EraFilter = filterToApply.ID;
					NotifyPropertyChanged(nameof(EraFilter));
					break;
				case FilterTypes.Genre:
					isNewFilter = GenreFilter != filterToApply.ID;
					GenreFilter = filterToApply.ID;
					NotifyPropertyChanged(nameof(GenreFilter));
					break;
				case FilterTypes.Language:
					isNewFilter = LanguageFilter != filterToApply.ID;
					LanguageFilter = filterToApply.ID;
					NotifyPropertyChanged(nameof(LanguageFilter));
					break;
				default:
					return;
			}

			if (isNewFilter)
			{
				// The header request takes genre, language and era but no sort, so a sort change
				// reloads only the list.
				if (filterToApply.FilterType != FilterTypes.Sort)
					LoadHeaderInfo();
				Load();
			}
		}

		public override void OnCreate()
		{
			base.OnCreate();
			LoadHeaderInfo();
		}

		public override void Retry()
		{
			// The header is fetched again only if it never arrived.
			if (SKListItem == null)
				LoadHeaderInfo();

			base.Retry();
		}

		ISKListItem skListItem;

		public ISKListItem SKListItem
		{
			get => skListItem;
			internal set
			{
				// Notification fires only when the reference changes.
				if (skListItem != value)
				{
					skListItem = value;
					NotifyPropertyChanged(nameof(SKListItem));
				}
			}
		}

		protected virtual void LoadHeaderInfo()
		{
			var koaGetListInfoPromise = RemoteQuery.KaraokeGetFilteredListInfoById(GenreFilter, null, LanguageFilter, EraFilter);
			koaGetListInfoPromise.OnThen += info => { SKListItem = info; };
			// Header failures are routed into the model's error status.
			koaGetListInfoPromise.OnOtherwise += SetErrorStatus;
		}

		protected override Promise<PaginatedListCore, Error> CreateRequestPromise()
		{
			// Builds the list request from the current filters and sort order.
			return RemoteQuery.KaraokeGetList(GenreFilter, LanguageFilter, EraFilter, SortCriteria);
		}
	}
}
