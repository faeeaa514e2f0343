/*
 * Presents a single-choice filter dialog and reports the picked entry. MakeFilterPopUpContainer
 * titles a reused view by filter type and builds choices through GenerateFilterCollection, either
 * from the shared FilterListStorage or, for sorting, from a static table keyed by list type. It
 * then shows the dialog and, if there are no choices yet, awaits a storage load and rebuilds them.
 * Clicking a choice goes through OnChoiceClick, which dismisses the dialog and hands the
 * FilterData to the callback stored by the latest call. Dispose releases the instance holder.
 */
using System;
using System.Collections.Generic;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Controller;
using SyviRen.Core.Resources;
using SyviRen.Core.View.Filter;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.Filter
{
    public class FilterSelector : IDisposable
    {
        /// <summary>
        /// Both dependencies are registered with instanceHolder, which the field initializer
        /// creates before this body runs, so Dispose can release them together.
        /// </summary>
        public FilterSelector(FilterListStorage filterListStorage, IDialogPresenter dialogPresenter)
        {
            this.filterListStorage = instanceHolder.Hold(filterListStorage);
            this.dialogPresenter = instanceHolder.Hold(dialogPresenter);
        }

        public void Dispose()
        {
            instanceHolder.Dispose();
        }

        /// <summary>
        /// Runs as async void, so it returns to the caller at the first await and the caller cannot
        /// observe completion or exceptions. A FilterTypes value outside the listed cases throws
        /// before any dialog is shown.
        /// </summary>
        public async void MakeFilterPopUpContainer(FilterPopUpData popUpData, Action<FilterData> onApply)
        {
            var filterType = popUpData.FilterType;
            // Replaces any earlier callback, so after several calls only the newest one receives
            // choices.
            onApplyFunction = onApply;
            // The view is created once and reused by later calls; only its title, choices and
            // dismiss action are set again below.
            if (view == null)
            {
                view = new FilterSelectorView {ClickAction = OnChoiceClick};
            }

            switch (filterType)
            {
                case FilterTypes.None:
                    view.SetTitle(string.Empty);
                    break;

                case FilterTypes.Sort:
                    view.SetTitle(Strings.FilterSortingOrder);
                    break;

                case FilterTypes.Era:
                    view.SetTitle(Strings.FilterEra);
                    break;

                case FilterTypes.Genre:
                    view.SetTitle(Strings.FilterGenre);
                    break;

                case FilterTypes.Language:
                    view.SetTitle(Strings.FilterLanguage);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // This first build runs outside the try, so once a filter list is loaded, a Sort
            // request for a list type missing from the table throws KeyNotFoundException here
            // instead of dismissing a dialog.
            var data = GenerateFilterCollection(popUpData);

            view.SetChoiceData(data);

            var dialog = new CustomDialogBuilder()
                .SetContent(view)
                .SetIsDismissible(true)
                .Build();

            // Binds the dismiss action to this particular dialog instance, which exists only after
            // Build, so this step must follow dialog creation.
            view.SetClickAction(() => { dialogPresenter.Dismiss(dialog); }, true);

            // The dialog is shown before any loading, so it is on screen, possibly empty, while
            // the storage loads.
            dialogPresenter.Show(dialog);

            try
            {
                // An empty result means either that the filter list is not loaded yet or that the
                // type yields nothing. For example, FilterTypes.None always builds an empty list,
                // so its dialog opens, a load is awaited, the rebuild is still empty and the
                // dialog is dismissed.
                if (data.Count == 0)
                {
                    await filterListStorage.Load();
                    data = GenerateFilterCollection(popUpData);
                    if (data.Count > 0)
                    {
                        view.SetChoiceData(data);
                    }
                    else
                    {
                        // The list is still empty after loading, so the dialog is closed rather
                        // than left open with nothing to pick.
                        dialogPresenter.Dismiss(dialog);
                    }
                }
            }
            catch (Exception)
            {
                // A failed load or rebuild also closes the dialog, and the exception is swallowed,
                // so nothing reaches the async void caller.
                dialogPresenter.Dismiss(dialog);
            }
        }

        /// <summary>
        /// Returns a new list with one FilterData per option, marking the entries that match the
        /// current selection or sort. It returns empty while the storage has no filter list, even
        /// for Sort, whose options come from the static table; that empty result makes the caller
        /// load and retry.
        /// </summary>
        private List<FilterData> GenerateFilterCollection(FilterPopUpData popUpData)
        {
            var collection = new List<FilterData>();

            var filterList = filterListStorage.FilterList;

            if (filterList == null)
            {
                return collection;
            }

            var filterType = popUpData.FilterType;

            switch (filterType)
            {
                case FilterTypes.Sort:
                    // Sort entries set CriteriaID and keep ID at its empty default. For example,
                    // ListType.Artist with CurrentSort ArtistAlphabetical gives two entries, and
                    // only the second is selected.
                    foreach (var sortCriteria in SORT_CRITERIA_DICTIONARY[popUpData.ListType])
                    {
                        var filterData = new FilterData
                        {
                            CriteriaID = sortCriteria.ID,
                            Name = sortCriteria.Name,
                            IsSelected = false,
                            FilterType = filterType
                        };

                        if (sortCriteria.ID == popUpData.CurrentSort)
                        {
                            filterData.IsSelected = true;
                        }

                        collection.Add(filterData);
                    }

                    break;

                case FilterTypes.Era:
                    // Era and Language match CurrentSelection against item.code with exact ordinal
                    // string equality, so every item with an equal key is selected, and a null
                    // selection matches only a null key.
                    foreach (var item in filterList.EraList)
                    {
                        var filterData = new FilterData
                        {
                            ID = item.code,
                            Name = item.label,
                            IsSelected = false,
                            FilterType = filterType
                        };

                        if (item.code == popUpData.CurrentSelection)
                        {
                            filterData.IsSelected = true;
                        }

                        collection.Add(filterData);
                    }

                    break;

                case FilterTypes.Genre:
                    foreach (var item in filterList.GenreList)
                    {
                        var filterData = new FilterData
                        {
                            ID = item.id,
                            Name = item.label,
                            IsSelected = false,
                            FilterType = filterType
                        };

                        // Genre keys its selection on item.id rather than code.
                        if (item.id == popUpData.CurrentSelection)
                        {
                            filterData.IsSelected = true;
                        }

                        collection.Add(filterData);
                    }

                    break;

                case FilterTypes.Language:
                    foreach (var item in filterList.LanguageList)
                    {
                        var filterData = new FilterData
                        {
                            ID = item.code,
                            Name = item.label,
                            IsSelected = false,
                            FilterType = filterType
                        };

                        if (item.code == popUpData.CurrentSelection)
                        {
                            filterData.IsSelected = true;
                        }

                        collection.Add(filterData);
                    }

                    break;

                // None adds nothing, and any value not listed here also returns an empty list.
                case FilterTypes.None:
                    break;
            }

            return collection;
        }

        /// <summary>
        /// Asks the presenter to dismiss whichever dialog is current, then invokes the stored
        /// callback with the chosen entry; a null callback is skipped.
        /// </summary>
        private void OnChoiceClick(FilterData filterCollection)
        {
            dialogPresenter.DismissCurrentDialog();
            onApplyFunction?.Invoke(filterCollection);
        }

        private readonly InstanceHolder instanceHolder = new InstanceHolder();
        private readonly IDialogPresenter dialogPresenter;
        private readonly FilterListStorage filterListStorage;
        /// <summary>
        /// Set on every MakeFilterPopUpContainer call and read by OnChoiceClick.
        /// </summary>
        private Action<FilterData> onApplyFunction;
        /// <summary>
        /// Created lazily on the first call and null until then.
        /// </summary>
        private FilterSelectorView view;

        /// <summary>
        /// Sort orders offered per list type, in display order. Artist lists sort by artist under an
        /// alphabetical label. Every list type used with Sort needs an entry here.
        /// </summary>
        private static readonly Dictionary<ListType, List<SortCriteriaData>> SORT_CRITERIA_DICTIONARY =
            new Dictionary<ListType, List<SortCriteriaData>>
            {
                {
                    ListType.Song,
                    new List<SortCriteriaData>
                    {
                        new SortCriteriaData(SortCriteria.DateAdded, Strings.FilterDateAdded),
                        new SortCriteriaData(SortCriteria.Popularity, Strings.FilterMostPopular),
                        new SortCriteriaData(SortCriteria.Alphabetical, Strings.FilterSongTitle),
                        new SortCriteriaData(SortCriteria.ArtistAlphabetical, Strings.FilterArtistName),
                        new SortCriteriaData(SortCriteria.ReleaseYear, Strings.FilterReleaseYear)
                    }
                },
                {
                    ListType.Artist,
                    new List<SortCriteriaData>
                    {
                        new SortCriteriaData(SortCriteria.Popularity, Strings.FilterMostPopular),
                        new SortCriteriaData(SortCriteria.ArtistAlphabetical, Strings.FilterAlphabetical)
                    }
                },
                {
                    ListType.ArtistSong,
                    new List<SortCriteriaData>
                    {
                        new SortCriteriaData(SortCriteria.DateAdded, Strings.FilterDateAdded),
                        new SortCriteriaData(SortCriteria.Popularity, Strings.FilterMostPopular),
                        new SortCriteriaData(SortCriteria.Alphabetical, Strings.FilterSongTitle),
                        new SortCriteriaData(SortCriteria.ReleaseYear, Strings.FilterReleaseYear)
                    }
                }
            };
    }

    public class FilterData
    {
        /// <summary>
        /// These defaults remain on the entry kind that GenerateFilterCollection does not fill in:
        /// non-sort entries keep Popularity here, and sort entries keep an empty ID.
        /// </summary>
        public SortCriteria CriteriaID { get; set; } = SortCriteria.Popularity;
        public FilterTypes FilterType { get; set; }
        public string ID { get; set; } = "";
        public bool IsSelected { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Input for one dialog: CurrentSelection is compared with option keys for Era, Genre and
    /// Language, CurrentSort with criteria for Sort, and ListType only picks the sort table row.
    /// </summary>
    public class FilterPopUpData
    {
        public FilterPopUpData(FilterTypes filterType,
            string currentSelection,
            SortCriteria currentSort,
            ListType listType)
        {
            FilterType = filterType;
            CurrentSelection = currentSelection;
            CurrentSort = currentSort;
            ListType = listType;
        }

        public string CurrentSelection { get; set; }
        public SortCriteria CurrentSort { get; set; }
        public FilterTypes FilterType { get; set; }
        public ListType ListType { get; set; }
    }

    /// <summary>
    /// Pairs a sort criterion with its display label; GenerateFilterCollection copies them into
    /// CriteriaID and Name.
    /// </summary>
    public class SortCriteriaData
    {
        public SortCriteriaData(SortCriteria id, string name)
        {
            ID = id;
            Name = name;
        }

        public SortCriteria ID { get; set; }

        public string Name { get; set; }
    }
}
