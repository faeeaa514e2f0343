/*
 * Shows a dismissible dialog of filter or sort choices and passes the clicked choice to a
 * callback. One view is created on first use and reused by later pop-ups. Choices are built from
 * the stored filter list. If that list is not loaded yet, the dialog opens first, and after the
 * load it is filled or dismissed. A click dismisses the current dialog and then runs the callback
 * from the most recent MakeFilterPopUpContainer call.
 */
using System;
using System.Collections.Generic;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.View.Filter;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.UI.Core.API
{
    public class FilterSelector : IDisposable
    {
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
        /// async void, so the caller cannot await it; it returns at the first await, with the
        /// dialog already shown.
        /// </summary>
        public async void MakeFilterPopUpContainer(FilterPopUpData popUpData, Action<FilterData> onApply)
        {
            FilterTypes filterType = popUpData.FilterType;
            
            // Replaced on every call, so a click always goes to the latest caller's callback.
            onApplyFunction = onApply;

            if (view == null)
            {
                view = new FilterSelectorView()
                {
                    ClickAction = OnChoiceClick,
                };
            }

            // An unlisted filter type throws here, before any dialog is shown.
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

            // Empty whenever the filter list is not loaded yet, even for Sort, whose options do
            // not come from the server.
            var data = GenerateFilterCollection(popUpData);

            view.SetChoiceData(data);

            var dialog = new CustomDialogBuilder()
                .SetContent(view)
                .SetIsDismissible(true)
                .Build();

            view.SetClickAction(() => { dialogPresenter.Dismiss(dialog); }, true);
            dialogPresenter.Show(dialog);

            try
            {
                // Example: a Sort pop-up for ListType.Song with nothing loaded opens empty, awaits
                // Load, then gets five sort options. A None pop-up stays empty after loading, so
                // its dialog is dismissed.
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
                        dialogPresenter.Dismiss(dialog);
                    }
                }
            }
            catch (Exception)
            {
                // A failed load, surfaced by Load as an exception, closes the dialog instead of
                // leaving an empty one open.
                dialogPresenter.Dismiss(dialog);
            }
        }

        /// <summary>
        /// Builds one FilterData per option and marks the entry that equals the current selection
        /// or sort. It needs only that the list is loaded, and returns an empty list when it is
        /// not.
        /// </summary>
        private List<FilterData> GenerateFilterCollection(FilterPopUpData popUpData)
        {
            var data = new List<FilterData>();
            
            KaraokeFilterList filterCollection = filterListStorage.FilterList;
            
            if (filterCollection == null)
            {
                return data;
            }
            
            FilterTypes filterType = popUpData.FilterType;
            
            switch (filterType)
            {
                case FilterTypes.Sort:
                    // The indexer throws if the list type has no entry in the table below.
                    foreach (var sortCriteria in SORT_CRITERIA_DICTIONARY[popUpData.ListType])
                    {
                        var item = new FilterData()
                        {
                            CriteriaID = sortCriteria.ID, Name = sortCriteria.Name, IsSelected = false, FilterType = filterType
                        };

                        if (sortCriteria.ID == popUpData.CurrentSort)
                        {
                            item.IsSelected = true;
                        }

                        data.Add(item);
                    }
                    break;
                case FilterTypes.Era:
                    foreach (var era in filterCollection.EraList)
                    {
                        var item = new FilterData()
                        {
                            ID = era.code, Name = era.label, IsSelected = false, FilterType = filterType
                        };

                        // With a null current selection, the prepended "All" entry (null code) is
                        // the one marked.
                        if (era.code == popUpData.CurrentSelection)
                        {
                            item.IsSelected = true;
                        }

                        data.Add(item);
                    }
                    break;
                case FilterTypes.Genre:
                    foreach (var genre in filterCollection.GenreList)
                    {
                        var item = new FilterData()
                        {
                            ID = genre.id, Name = genre.label, IsSelected = false, FilterType = filterType
                        };

                        if (genre.id == popUpData.CurrentSelection)
                        {
                            item.IsSelected = true;
                        }

                        data.Add(item);
                    }
                    break;
                case FilterTypes.Language:
                    foreach (var language in filterCollection.LanguageList)
                    {
                        var item = new FilterData()
                        {
                            ID = language.code, Name = language.label, IsSelected = false, FilterType = filterType
                        };

                        if (language.code == popUpData.CurrentSelection)
                        {
                            item.IsSelected = true;
                        }

                        data.Add(item);
                    }
                    break;
                case FilterTypes.None:
                    // Nothing to do
                    break;
            }

            return data;
        }

        /// <summary>
        /// Dismisses through the presenter's current dialog rather than a stored dialog reference.
        /// </summary>
        private void OnChoiceClick(FilterData filterCollection)
        {
            dialogPresenter.DismissCurrentDialog();
            onApplyFunction?.Invoke(filterCollection);
        }

        private readonly IDialogPresenter dialogPresenter;
        private readonly FilterListStorage filterListStorage;
        private Action<FilterData> onApplyFunction;
        private FilterSelectorView view;
        private readonly InstanceHolder instanceHolder = new InstanceHolder();

        /// <summary>
        /// Sort options per list type, in display order. Artist lists offer only popularity and
        /// alphabetical order, and artist-song lists leave out artist name.
        /// </summary>
        private static readonly Dictionary<ListType, List<SortCriteriaData>> SORT_CRITERIA_DICTIONARY = new Dictionary<ListType, List<SortCriteriaData>>
        {
            {
                ListType.Song, new List<SortCriteriaData>
                {
                    new SortCriteriaData(SortCriteria.NewestFirst, Strings.FilterDateAdded),
                    new SortCriteriaData(SortCriteria.MostPopular, Strings.FilterMostPopular),
                    new SortCriteriaData(SortCriteria.SongTitle, Strings.FilterSongTitle),
                    new SortCriteriaData(SortCriteria.ArtistName, Strings.FilterArtistName),
                    new SortCriteriaData(SortCriteria.ReleaseYear, Strings.FilterReleaseYear),
                }
            },
            {
                ListType.Artist, new List<SortCriteriaData>
                {
                    new SortCriteriaData(SortCriteria.MostPopular, Strings.FilterMostPopular),
                    new SortCriteriaData(SortCriteria.Alphabetical, Strings.FilterAlphabetical),
                }
            },
            {
                ListType.ArtistSong, new List<SortCriteriaData>
                {
                    new SortCriteriaData(SortCriteria.NewestFirst, Strings.FilterDateAdded),
                    new SortCriteriaData(SortCriteria.MostPopular, Strings.FilterMostPopular),
                    new SortCriteriaData(SortCriteria.SongTitle, Strings.FilterSongTitle),
                    new SortCriteriaData(SortCriteria.ReleaseYear, Strings.FilterReleaseYear),
                }
            },
        };
    }
}
