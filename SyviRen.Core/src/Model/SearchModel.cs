/*
 * Runs a debounced karaoke search and lays its results out as one flat list of header and item
 * cells. Each change of SearchText restarts a timer. When it fires, four remote queries run in
 * parallel: songs by title, songs by artist, songs by lyrics, and artists by name. Each reply is
 * stored under a lock in a shared per-type collection. Only when all four have arrived are the
 * results built. A budget of twelve visible items is split between categories, and the finished
 * list replaces ItemList. Song cells get an icon based on the account's subscription plan, which
 * is recomputed whenever that plan changes.
 */
using System.Collections.Generic;
using Cyrodor.UI.Core.API;
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Immutable;
using Communication.Galaxie;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.Core.Errors;
using SyviRen.Core.Model.CellModel;
using SyviRen.Core.Resources;
using SyviRen.Core.Accounts;
using Communication.Galaxie.Model;
using Error = Communication.Galaxie.Model.Error;

namespace SyviRen.Core.Model
{
    public class SearchModel : ListModel<ICellModel>
    {
        public SearchModel(
            IUIThreadQueue uiThread,
            IAccount account,
            IFavoriteManager favoriteManager,
            IAlertMessage alertMessage,
            IRemoteQuery remoteQuery
        ) : base(uiThread)
        {
            this.account = InstanceHolder.Hold(account);
            this.favoriteManager = InstanceHolder.Hold(favoriteManager);
            this.alertMessage = InstanceHolder.Hold(alertMessage);
            this.remoteQuery = InstanceHolder.Hold(remoteQuery);
        }
        /// <summary>
        /// A single shared empty list, assigned whenever the results must be cleared.
        /// </summary>
        private  readonly IImmutableList<ICellModel> emptyList = ImmutableList<ICellModel>.Empty;
        /// <summary>
        /// Callbacks that must be set by the owner before ViewAllSelected runs. It invokes them
        /// without a null check.
        /// </summary>
        public Action<SearchItemType, string, PaginatedListCore> NavigateToSearchViewAllArtists { get; set; }

        public Action<SearchItemType, string, PaginatedListCore> NavigateToSearchViewAllSongs { get; set; }

        /// <summary>
        /// Also used as the lock object that guards the per-type results between SendSearchMetadata
        /// and OnSearchResult.
        /// </summary>
        private readonly KaraokeSearchResultCollection searchResults = new KaraokeSearchResultCollection();

        private SearchResultState searchState;
        public SearchResultState SearchState
        {
            get => searchState;
            private set
            {
                searchState = value;
                NotifyPropertyChanged(nameof(SearchState));
            }
        }

        private string searchText;
        public string SearchText
        {
            get => searchText;
            // Setting the same text again does nothing. Any different value, including null or
            // empty, cancels the pending timer and starts a new one, so a search runs only after
            // typing pauses.
            set
            {
                string newValue = value;

                if (newValue != searchText)
                {
                    this.searchText = newValue;
                    ResetTimer();
                }
            }
        }

        /// <summary>
        /// Number of items to show for each search type with results. It is rebuilt on every
        /// layout, and types without results have no key.
        /// </summary>
        Dictionary<SearchItemType, int> itemCountDictionary;

        /// <summary>
        /// Handles to the four in-flight queries. They are kept so a new search or Dispose can
        /// cancel them.
        /// </summary>
        private Promise<SearchResultCollection, Error> promiseSongTitleSearch;
        private Promise<SearchResultCollection, Error> promiseSongArtistSearch;
        private Promise<SearchResultCollection, Error> promiseSongLyricsSearch;
        private Promise<SearchResultCollection, Error> promiseArtistNameSearch;
        private readonly IAccount account;
        private readonly IFavoriteManager favoriteManager;
        private readonly IAlertMessage alertMessage;
        private readonly IRemoteQuery remoteQuery;
        /// <summary>
        /// True for Premium and PremiumTrial plans. It is cached here and read when song icons are
        /// chosen.
        /// </summary>
        private bool isSubscribed;

        /// <summary>
        /// Subscribes to account changes and starts in the Initial state with nothing loading.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();

            account.PropertyChanged += OnAccountPropertyChanged;

            isSubscribed = account.SubscriptionPlan == SubscriptionPlan.Premium || account.SubscriptionPlan == SubscriptionPlan.PremiumTrial;
            SearchState = SearchResultState.Initial;
            Status = LoadingStatus.Done;
        }

        /// <summary>
        /// The data type of the list's first item decides which navigation callback runs, so the
        /// list needs at least one item. Other data types do nothing.
        /// </summary>
        public void ViewAllSelected(SearchItemType type, PaginatedList paginatedList)
        {
            var dataType = paginatedList.Items[0].DataType;
            switch (dataType)
            {
                case DataType.KaraokeSong:
                    NavigateToSearchViewAllSongs(type, SearchText, PaginatedListCoreParser.Parse(paginatedList));
                    break;
                case DataType.Artist:
                    NavigateToSearchViewAllArtists(type, SearchText, PaginatedListCoreParser.Parse(paginatedList));
                    break;
            }
        }

        /// <summary>
        /// Disposes each cell of the replaced list and accepts a null list.
        /// </summary>
        protected override void ClearListBinding(IImmutableList<ICellModel> oldList)
        {
            if (oldList != null)
            {
                foreach (var item in oldList)
                {
                    item.Dispose();
                }
            }
        }

        /// <summary>
        /// Cancels the typing timer and every query, and detaches the account handler. Callbacks
        /// that still arrive afterwards are ignored through the IsDisposed checks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CancelTimer();
                promiseSongTitleSearch?.Cancel();
                promiseSongArtistSearch?.Cancel();
                promiseSongLyricsSearch?.Cancel();
                promiseArtistNameSearch?.Cancel();
                promiseSongTitleSearch = null;
                promiseSongArtistSearch = null;
                promiseSongLyricsSearch = null;
                promiseArtistNameSearch = null;
                account.PropertyChanged -= OnAccountPropertyChanged;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds a header cell and then up to the type's allowed count of item cells for every
        /// non-empty paginated list. The header offers View All when that list holds more items
        /// than the allowed count. For example, 20 items with a count of 5 show 5 cells and View
        /// All.
        /// </summary>
        private void BuildSearchResultForType(SearchItemType type, ICollection<ICellModel> tmpList)
        {
            foreach (var paginatedList in searchResults.ResultCollection[type].PaginatedLists)
            {
                if (paginatedList.Items.Count > 0)
                {
                    bool showViewAll = paginatedList.Items.Count > itemCountDictionary[type];
                    tmpList.Add(CreateHeaderItem(type, paginatedList, showViewAll));

                    var items = paginatedList.Items;
                    var dataType = paginatedList.Items[0].DataType;

                    for (int iSearchDataItem = 0; iSearchDataItem < items.Count && iSearchDataItem < itemCountDictionary[type]; iSearchDataItem++)
                    {
                        tmpList.Add(CreateActionItem(items[iSearchDataItem], dataType));
                    }
                }
            }
        }

        const int MAX_ITEMS_TO_SHOW = 12;
        /// <summary>
        /// Categories always appear in the order title, artist, lyrics, artist name, whatever order
        /// the replies arrived in.
        /// </summary>
        private void BuildSearchResults()
        {
            CalculateItemCountPerCategory();

            List<ICellModel> tmpList = new List<ICellModel>();

            BuildSearchResultForType(SearchItemType.SongFromTitle, tmpList);
            BuildSearchResultForType(SearchItemType.SongFromArtist, tmpList);
            BuildSearchResultForType(SearchItemType.SongFromLyrics, tmpList);
            BuildSearchResultForType(SearchItemType.Artist, tmpList);

            ItemList = tmpList.ToImmutableList();

            UpdateSongTypeIcon();
        }


        /// <summary>
        /// Splits twelve slots among the categories that have results. For example, title has 2,
        /// song-artist 20, lyrics 0 and artist-name 5, so 3 categories share 12/3=4 slots each.
        /// Title fits and takes 2, leaving 10 slots for 2 categories. Song-artist and artist-name
        /// were marked 0, and each now gets 10/2=5.
        /// </summary>
        private void CalculateItemCountPerCategory()
        {
            itemCountDictionary = new Dictionary<SearchItemType, int>();

            int softMax = MAX_ITEMS_TO_SHOW;
            int totalCategoryLeft = searchResults.GetResultCategoryCount();
            int softMaxCategory = (totalCategoryLeft == 0) ? 0 : (MAX_ITEMS_TO_SHOW / totalCategoryLeft);

            int categoryLeft = totalCategoryLeft;

            CalculateSpaceUsedForCategory(SearchItemType.SongFromTitle, softMaxCategory, ref softMax, ref categoryLeft);
            CalculateSpaceUsedForCategory(SearchItemType.SongFromArtist, softMaxCategory, ref softMax, ref categoryLeft);
            CalculateSpaceUsedForCategory(SearchItemType.SongFromLyrics, softMaxCategory, ref softMax, ref categoryLeft);
            CalculateSpaceUsedForCategory(SearchItemType.Artist, softMaxCategory, ref softMax, ref categoryLeft);

            // This runs only if some category exceeded its even share. Each category marked 0 gets
            // an equal share of the remaining slots, rounded down by integer division.
            if (softMax > 0 && categoryLeft > 0)
            {
                int newSoftMax = softMax / categoryLeft;

                foreach (var type in itemCountDictionary.Keys.ToList())
                {
                    if (itemCountDictionary[type] == 0)
                    {
                        itemCountDictionary[type] = newSoftMax;
                    }
                }
            }
        }

        /// <summary>
        /// A category whose total fits within the even share takes exactly its total, using up
        /// slots and a category. A larger one is set to 0 as a marker for redistribution. A
        /// category with no results gets no entry at all.
        /// </summary>
        private void CalculateSpaceUsedForCategory(SearchItemType type, int softMax, ref int spaceLeft, ref int categoryLeft)
        {
            int count = GetSearchResultCountForType(type);

            if (count > 0)
            {
                // little category
                if (count <= softMax)
                {
                    itemCountDictionary[type] = count;
                    spaceLeft -= count;
                    categoryLeft--;
                }
                else
                {
                    itemCountDictionary[type] = 0;
                }
            }
        }
        private void CancelTimer()
        {
            base.UIThread.Cancel(TypingTimerOnElapsed);
        }

        /// <summary>
        /// Returns null for any data type other than songs and artists.
        /// </summary>
        private Cyrodor.UI.Core.API.List.Model.CellModel CreateActionItem(PaginatedListItem paginatedListItem, DataType type)
        {
            switch (type)
            {
                case DataType.KaraokeSong:
                    var karaokeSong = (KaraokeSong)paginatedListItem.Data;
                    var karaokeSongModel = new KaraokeSongCellModel(favoriteManager)
                    {
                        ItemType = ItemType.Song,
                        KaraokeSong = karaokeSong
                    };
                    return karaokeSongModel;
                case DataType.Artist:
                    var artist = (Artist)paginatedListItem.Data;
                    var artistModel = new ArtistCellModel
                    {
                        ItemType = ItemType.Artist,
                        Artist = artist
                    };
                    return artistModel;
            }
            return null;
        }

        private SearchResultCellModel CreateHeaderItem(SearchItemType type, PaginatedList paginatedList, bool showViewAll)
        {
            var data = CreateSearchResultListItemData(
                CreateResultTitle(type),
                searchResults.SearchQuery,
                paginatedList,
                ItemType.Search,
                showViewAll,
                type
            );
            return data;
        }

        /// <summary>
        /// Returns an empty string for a type without a title in the switch.
        /// </summary>
        public static string CreateResultTitle(SearchItemType type)
        {
            switch (type)
            {
                case SearchItemType.SongFromTitle:
                    return Strings.SearchSongTitle;

                case SearchItemType.SongFromArtist:
                    return Strings.SearchSongArtist;

                case SearchItemType.SongFromLyrics:
                    return Strings.SearchSongLyrics;

                case SearchItemType.Artist:
                    return Strings.SearchArtistTitle;

                case SearchItemType.PartyList:
                    return Strings.SearchPartyList;
            }
            return "";
        }

        public SearchResultCellModel CreateSearchResultListItemData(string aName, string aValue,
             PaginatedList paginatedList,
             int aItemType, bool showViewAll, SearchItemType type, INotifyPropertyChanged dataSource = null)
        {
            var result = new SearchResultCellModel
            {
                PropertyName = aName,
                PropertyValue = aValue,
                SecondaryAction = null,
                ItemType = aItemType,
                PaginatedList = paginatedList,
                ShowViewAll = showViewAll,
                Type = type,
                DataSource = dataSource
            };

            return result;
        }


        /// <summary>
        /// Totals the items across all paginated lists of one type. This total, not the size of a
        /// single list, is what the slot split compares.
        /// </summary>
        private int GetSearchResultCountForType(SearchItemType type)
        {
            return searchResults.ResultCollection[type].PaginatedLists.Sum(paginatedList => paginatedList.Items.Count);
        }

        /// <summary>
        /// Either property name triggers a recompute, but isSubscribed is always derived from
        /// SubscriptionPlan.
        /// </summary>
        private void OnAccountPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == "SubscriptionPlan" ||
                propertyChangedEventArgs.PropertyName == "SubscriptionType")
            {
                isSubscribed = (account.SubscriptionPlan == SubscriptionPlan.Premium || account.SubscriptionPlan == SubscriptionPlan.PremiumTrial);
                UpdateSongTypeIcon();
            }
        }

        /// <summary>
        /// A failure of any one of the four queries puts the whole search into the Error state.
        /// </summary>
        private void OnFail(Error error)
        {
            if (IsDisposed) return;

            SetErrorStatus(error);

            SearchState = SearchResultState.Error;
        }

        /// <summary>
        /// Sends the search at once, skipping the timer. It uses the current search text, which may
        /// differ from the query that failed.
        /// </summary>
        public override void Retry()
        {
            base.Retry();
            SendSearchMetadata(searchText);
         
        } 

        /// <summary>
        /// Results build only when the fourth distinct type has been stored. SendSearchMetadata
        /// clears the collection first, so each search needs one reply per type.
        /// </summary>
        private void OnSearchResult(SearchItemType itemType, SearchResultCollection collection)
        {
            if (IsDisposed) return;
            lock (searchResults)
            {
                searchResults.ResultCollection[itemType] = collection;

                if (searchResults.ResultCollection.Count == 4)
                {
                    BuildSearchResults();
                    UpdateStateOnDone();
                }
            }
        }

        /// <summary>
        /// Each call moves the single pending timer callback 1500 later.
        /// </summary>
        private void ResetTimer()
        {
            CancelTimer();
            UIThread.PostDelayed(TypingTimerOnElapsed, 1500);
        }

        /// <summary>
        /// The list is emptied and the query recorded under the same lock used by OnSearchResult,
        /// so a reply cannot be added to a half-reset collection. The four queries then start from
        /// a callback posted to the UI thread queue.
        /// </summary>
        private void SendSearchMetadata(string textToSearch)
        {
            lock (searchResults)
            {
                ItemList = emptyList;
                searchResults.ResultCollection.Clear();
                searchResults.SearchQuery = textToSearch;
            }

            SearchState = SearchResultState.Loading;
            Status = LoadingStatus.Loading;

            UIThread.Post(() =>
            {
                promiseSongTitleSearch =  remoteQuery.Search(textToSearch, SearchType.KaraokeSong, SearchField.Title);
                promiseSongTitleSearch.OnThen += collection => OnSearchResult(SearchItemType.SongFromTitle, collection);
                promiseSongTitleSearch.OnOtherwise += OnFail;

                promiseSongArtistSearch = remoteQuery.Search(textToSearch, SearchType.KaraokeSong, SearchField.Artists);
                promiseSongArtistSearch.OnThen += collection => OnSearchResult(SearchItemType.SongFromArtist, collection);
                promiseSongArtistSearch.OnOtherwise += OnFail;

                promiseSongLyricsSearch = remoteQuery.Search(textToSearch, SearchType.KaraokeSong, SearchField.Lyrics);
                promiseSongLyricsSearch.OnThen += collection => OnSearchResult(SearchItemType.SongFromLyrics, collection);
                promiseSongLyricsSearch.OnOtherwise += OnFail;

                promiseArtistNameSearch = remoteQuery.Search(textToSearch, SearchType.Artist, SearchField.Title);
                promiseArtistNameSearch.OnThen += collection => OnSearchResult(SearchItemType.Artist, collection);
                promiseArtistNameSearch.OnOtherwise += OnFail;
            });
        }

        /// <summary>
        /// Any earlier queries are cancelled before a new search starts. Null or empty text clears
        /// the list and returns to the Initial state without querying.
        /// </summary>
        private void TypingTimerOnElapsed()
        {
            promiseSongTitleSearch?.Cancel();
            promiseSongArtistSearch?.Cancel();
            promiseSongLyricsSearch?.Cancel();
            promiseArtistNameSearch?.Cancel();

            string textToSearch = SearchText;

            if (!string.IsNullOrEmpty(textToSearch))
            {
                SendSearchMetadata(textToSearch);
            }
            else
            {
                ItemList = emptyList;
                SearchState = SearchResultState.Initial;
                Status = LoadingStatus.Done;
            }
        }

        /// <summary>
        /// Only song cells are updated. Artist and header cells keep their state.
        /// </summary>
        private void UpdateSongTypeIcon()
        {
            if (ItemList != null)
            {
                foreach (var item in ItemList)
                {
                    if (item is KaraokeSongCellModel karaokeSongItem)
                    {
                        karaokeSongItem.IconType = SongIconTypeHelper.GetIconType(isSubscribed, karaokeSongItem.KaraokeSong.AssetAccess);
                    }
                }
            }
        }

        /// <summary>
        /// An empty list after all replies means NoResults rather than ShowList.
        /// </summary>
        private void UpdateStateOnDone()
        {
            SearchState = (ItemList != null && ItemList.Count != 0 ) ?
                SearchResultState.ShowList : SearchResultState.NoResults;

            Status = LoadingStatus.Done;
        }

        private class KaraokeSearchResultCollection
        {
            public string SearchQuery { get; set; }

            /// <summary>
            /// Counts result types with at least one non-empty paginated list. This count is the
            /// divisor for the slot split.
            /// </summary>
            public int GetResultCategoryCount() =>
                ResultCollection.Values.Count(searchResult =>
                    searchResult.PaginatedLists.Count(paginatedList => paginatedList.Items.Count > 0) > 0);

            public Dictionary<SearchItemType, SearchResultCollection>
                ResultCollection { get; } = new Dictionary<SearchItemType, SearchResultCollection>(4);
        }

    }
}
