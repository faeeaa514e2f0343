/*
 * Loads a paginated song list filtered by genre, language and era and ordered by a sort criterion,
 * plus a header item that describes the filtered list. ApplyNewFilter changes one criterion at a
 * time and reloads only when that value actually changed. The header query takes no sort
 * criterion, so a sort change reloads only the list. The header request and the list request read
 * the same filter properties.
 */
#region Usings

using SyviRen.Core.Accounts;
using SyviRen.Core.Controller;
using SyviRen.Core.Filter;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.UI.Core.API.Model;

#endregion

namespace SyviRen.Core.Model
{
	public class BrowseModel : PaginatedSongListModel
	{
		public SortCriteria SortCriteria { get; set; } = SortCriteria.DateAdded;
		public string ArtistID { get; set; }
		public string EraFilter { get; set; }
		public string GenreFilter { get; set; }
		public string LanguageFilter { get; set; }

		private ISKListItem skListItem;

		public ISKListItem SKListItem
		{
			get { return skListItem; }
			internal set
			{
				if (skListItem != value)
				{
					skListItem = value;
					NotifyPropertyChanged(nameof(SKListItem));
				}
			}
		}

		public BrowseModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery, IAccount account)
			: base(uiThread, remoteQuery, account)
		{

		}

		/// <summary>
		/// The change notification fires even when the value is the same. For example, applying
		/// Genre with the current GenreFilter ID gives filterChanged false, so neither the header
		/// nor the list reloads. Unknown filter types return without changing anything.
		/// </summary>
		public virtual void ApplyNewFilter(FilterData filterToApply)
		{
			bool filterChanged;

			switch (filterToApply.FilterType)
			{
				case FilterTypes.Sort:
					filterChanged = SortCriteria != filterToApply.CriteriaID;
					SortCriteria = filterToApply.CriteriaID;
					NotifyPropertyChanged(nameof(SortCriteria));
					break;
				case FilterTypes.Era:
					filterChanged = EraFilter != filterToApply.ID;
					EraFilter = filterToApply.ID;
					NotifyPropertyChanged(nameof(EraFilter));
					break;
				case FilterTypes.Genre:
					filterChanged = GenreFilter != filterToApply.ID;
					GenreFilter = filterToApply.ID;
					NotifyPropertyChanged(nameof(GenreFilter));
					break;
				case FilterTypes.Language:
					filterChanged = LanguageFilter != filterToApply.ID;
					LanguageFilter = filterToApply.ID;
					NotifyPropertyChanged(nameof(LanguageFilter));
					break;
				default:
					return;
			}

			if (filterChanged)
			{
				if (filterToApply.FilterType != FilterTypes.Sort)
				{
					LoadHeaderInfo();
				}

				Load();
			}
		}

		public override void OnCreate()
		{
			base.OnCreate();

			LoadHeaderInfo();
		}

		/// <summary>
		/// The header is fetched again only if it never arrived, that is, while SKListItem is still
		/// null. base.Retry handles the list.
		/// </summary>
		public override void Retry()
		{
			if (SKListItem == null)
			{
				LoadHeaderInfo();
			}

			base.Retry();
		}

		protected virtual void LoadHeaderInfo()
		{
			// A header failure goes to SetErrorStatus, which lets Retry recover it.
			var browseEntryPromise = RemoteQuery.KaraokeGetFilteredListInfoById(GenreFilter, null, LanguageFilter, EraFilter);

			browseEntryPromise.OnThen += info =>
			{
				SKListItem = info;
			};

			browseEntryPromise.OnOtherwise += SetErrorStatus;
		}

		protected override Promise<PaginatedListCore, Error> CreateRequestPromise()
		{
			return RemoteQuery.KaraokeGetList(GenreFilter, LanguageFilter, EraFilter, SortCriteria);
		}
	}
}
