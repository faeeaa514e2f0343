/*
 * Runs a debounced search across four remote queries and merges their results into a capped list
 * of header and item cells. Setting SearchText restarts a 1500 ms timer on the UI queue. When the
 * timer fires, the pending searches are cancelled and four new ones are issued: song by title,
 * song by artist, song by lyrics, and artist. Each result is stored under its type in a shared
 * collection guarded by a lock. Once all four have arrived, a budget of twelve items is shared out
 * among the non-empty categories, the cells are built and the state is set. Changes to the
 * account's subscription update the song icons. Dispose stops the timer and the promises and
 * unsubscribes from the account.
 */
using SyviRen.Core.API;
using SyviRen.Core.API.Model;
using SyviRen.Core.Implementation;
using SyviRen.UI.Core.API.Model.CellModel;
using SyviRen.UI.Core.Implementation;
using SyviRen.UI.Core.Implementation.Model;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;

namespace SyviRen.UI.Core.API.Model
{
    public class SearchModel : ListModel<ICellModel>
    {
        /// <summary>
        /// The budget of item cells that CalculateItemCountPerCategory shares out among categories;
        /// header rows are not counted against it.
        /// </summary>
        private const int MAX_ITEMS_TO_SHOW = 12;
        
        private readonly IImmutableList<ICellModel> emptyList = ImmutableList<ICellModel>.Empty;
        private readonly IAccount account;
        private readonly IAlertMessage alertMessage;
        private readonly IFavoriteManager favoriteManager;
        private readonly IRemoteQuery remoteQuery;
        /// <summary>
        /// Holds the query text and the per-type results of the current search, and also serves as
        /// the lock object shared by SendSearchMetadata and OnSearchResult.
        /// </summary>
        private readonly KaraokeSearchResultCollection searchResults = new KaraokeSearchResultCollection();
        /// <summary>
        /// True whenever the account's plan is anything but None; it decides which icon each song
        /// cell shows.
        /// </summary>
        private bool isSubscribed;
        /// <summary>
        /// Per-category cap on item cells, rebuilt from scratch on every BuildSearchResults.
        /// </summary>
        private Dictionary<SearchItemType, int> itemCountDictionary;
        /// <summary>
        /// The four pending searches are kept so that a new search, or disposal, can cancel them.
        /// </summary>
        private Promise<SearchResultCollection, Error> promiseArtistNameSearch;
        private Promise<SearchResultCollection, Error> promiseSongArtistSearch;
        private Promise<SearchResultCollection, Error> promiseSongLyricsSearch;
        private Promise<SearchResultCollection, Error> promiseSongTitleSearch;
        private SearchResultState searchState;
        private string searchText;

        public SearchModel(IUIThreadQueue uiThread
            , IAccount account
            , IFavoriteManager favoriteManager
            , IAlertMessage alertMessage
            , IRemoteQuery remoteQuery) : base(uiThread)
        {
            this.account = InstanceHolder.Hold(account);
            this.favoriteManager = InstanceHolder.Hold(favoriteManager);
            this.alertMessage = InstanceHolder.Hold(alertMessage);
            this.remoteQuery = InstanceHolder.Hold(remoteQuery);
        }

        /// <summary>
        /// Invoked directly by ViewAllSelected with the search type, the current text and the
        /// parsed list, so the delegate matching the list's data type must be assigned before a
        /// View All is selected.
        /// </summary>
        public Action<SearchItemType, string, PaginatedListCore> NavigateToSearchViewAllArtists { get; set; }
        public Action<SearchItemType, string, PaginatedListCore> NavigateToSearchViewAllSongs { get; set; }

        public SearchResultState SearchState
        {
            get => searchState;
            // Raises a change notification on every assignment, including when the value does not
            // change.
            private set
            {
                searchState = value;
                NotifyPropertyChanged(nameof(SearchState));
            }
        }

        public string SearchText
        {
            get => searchText;
            set
            {
                string text = value;

                // Assigning the same text again does nothing. Any real change, including clearing
                // the text, restarts the debounce, so the search or reset happens 1500 ms after
                // the last change.
                if (text == searchText) 
                    return;

                searchText = text;
                ResetTimer();
            }
        }

        /// <summary>
        /// Maps a result type to its header title from resources. PartyList has a title but is not
        /// among the four types this model builds, and any other type yields an empty string.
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
                default:
                    return "";
            }
        }

        /// <summary>
        /// Wraps the given values in a header cell with no secondary action; CreateHeaderItem calls
        /// it with item type 3, the stored query and no data source.
        /// </summary>
        public SearchResultCellModel CreateSearchResultListItemData(
            string aName,
            string aValue,
            PaginatedList paginatedList,
            int aItemType,
            bool showViewAll,
            SearchItemType type,
            INotifyPropertyChanged dataSource)
        {
            SearchResultCellModel searchResultCellModel = new SearchResultCellModel
            {
                PropertyName = aName,
                PropertyValue = aValue,
                ItemType = aItemType,
                PaginatedList = paginatedList,
                ShowViewAll = showViewAll,
                SecondaryAction = null,
                Type = type,
                DataSource = dataSource
            };

            return searchResultCellModel;
        }

        /// <summary>
        /// Subscribes to account changes before reading the plan, so a plan change is picked up by
        /// the handler from then on. Status is Done, so no loader shows before the first search.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            account.PropertyChanged += OnAccountPropertyChanged;
            isSubscribed = account.SubscriptionPlan != global::Communication.Galaxie.Request.SubscriptionPlan.None;
            SearchState = SearchResultState.Initial;
            Status = LoadingStatus.Done;
        }

        /// <summary>
        /// Picks the navigation delegate from the data type of the first item in the list and
        /// passes both the current SearchText and a PaginatedListCore parsed from the list. Any
        /// other data type leads to no navigation.
        /// </summary>
        public void ViewAllSelected(SearchItemType type, PaginatedList paginatedList)
        {
            switch (paginatedList.Items[0].DataType)
            {
                case DataType.Song:
                    NavigateToSearchViewAllSongs(type, SearchText, PaginatedListCoreParser.Parse(paginatedList)); 
                    break;
                case DataType.Artist:
                    NavigateToSearchViewAllArtists(type, SearchText, PaginatedListCoreParser.Parse(paginatedList)); 
                    break;
            }
        }

        /// <summary>
        /// Disposes every cell of the list being replaced; a null old list is skipped.
        /// </summary>
        protected override void ClearListBinding(IImmutableList<ICellModel> oldList)
        {
            if (oldList != null)
            {
                foreach (ICellModel item in oldList)
                {
                    item.Dispose();
                }
            }
        }

        /// <summary>
        /// The timer is cancelled first so that no new search can start. Then the pending promises
        /// are cancelled and released, and the account handler is removed. OnSearchResult and
        /// OnFail also check IsDisposed to ignore callbacks that arrive late.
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
        /// For each non-empty paginated list of the type, adds one header and then item cells up to
        /// the category cap, with the first item's data type used for every item. For example, a
        /// cap of 3 and a list of 5 items gives a header showing View All followed by 3 cells. A
        /// list of exactly 3 items gives no View All.
        /// </summary>
        private void BuildSearchResultForType(SearchItemType type, ICollection<ICellModel> tmpList)
        {
            foreach(PaginatedList paginatedList in searchResults.ResultCollection[type].PaginatedLists)
            {
                if ( paginatedList.Items.Count > 0 )
                {
                    bool showViewAll = paginatedList.Items.Count > itemCountDictionary[type];
                    tmpList.Add(CreateHeaderItem(type, paginatedList, showViewAll));

                    IList<PaginatedListItem> items = paginatedList.Items;
                    DataType dataType = paginatedList.Items[0].DataType;

                    for ( int index = 0; index < items.Count && index < itemCountDictionary[type]; ++index ) 
                    {
                        tmpList.Add(CreateActionItem(items[index], dataType));
                    }
                }
            }
        }

        /// <summary>
        /// Categories always appear in the order song title, song artist, lyrics, artist. Icons are
        /// refreshed after ItemList is set, because the new song cells need the
        /// subscription-dependent icon.
        /// </summary>
        private void BuildSearchResults()
        {
            CalculateItemCountPerCategory();

            List<ICellModel> tmpList = new System.Collections.Generic.List<ICellModel>();
            BuildSearchResultForType(SearchItemType.SongFromTitle, tmpList);
            BuildSearchResultForType(SearchItemType.SongFromArtist, tmpList);
            BuildSearchResultForType(SearchItemType.SongFromLyrics, tmpList);
            BuildSearchResultForType(SearchItemType.Artist, tmpList);
            ItemList = tmpList.ToImmutableList();
            UpdateSongTypeIcon();
        }

        /// <summary>
        /// For example, with item counts of title 2, song artist 10, lyrics 0 and artist 7, there
        /// are 3 non-empty categories and the soft max is 12/3 = 4. Title fits and gets cap 2,
        /// leaving 10 items of space and 2 categories. Song artist and artist exceed 4 and are
        /// marked 0, and lyrics gets no entry. The leftover 10/2 = 5 then goes to each of the two
        /// marked categories, for 12 in total.
        /// </summary>
        private void CalculateItemCountPerCategory()
        {
            itemCountDictionary = new Dictionary<SearchItemType, int>();
            
            int spaceLeft = MAX_ITEMS_TO_SHOW;
            int categoryCount = searchResults.GetResultCategoryCount();
            // With no non-empty categories the soft max is 0, which avoids a division by zero.
            int softMaxPerCategory = categoryCount == 0 ? 0 : MAX_ITEMS_TO_SHOW / categoryCount;
            int categoryLeft = categoryCount;

            CalculateSpaceUsedForCategory(SearchItemType.SongFromTitle, softMaxPerCategory, ref spaceLeft, ref categoryLeft);
            CalculateSpaceUsedForCategory(SearchItemType.SongFromArtist, softMaxPerCategory, ref spaceLeft, ref categoryLeft);
            CalculateSpaceUsedForCategory(SearchItemType.SongFromLyrics, softMaxPerCategory, ref spaceLeft, ref categoryLeft);
            CalculateSpaceUsedForCategory(SearchItemType.Artist, softMaxPerCategory, ref spaceLeft, ref categoryLeft);

            // If every non-empty category fitted under the soft max, categoryLeft is 0 and nothing
            // is redistributed. The remainder of the integer division is left unused; for example,
            // 10 spread over 3 categories gives 3 each.
            if ( spaceLeft > 0 && categoryLeft > 0 ) 
            {
                int toAdd = spaceLeft / categoryLeft;

                // Iterates over a copy of the keys because values are reassigned inside the loop.
                foreach (SearchItemType type in itemCountDictionary.Keys.ToList())
                {
                    // A value of zero marks a category that exceeded the soft max. Categories
                    // without items have no key at all. Every category with items has a key, which
                    // BuildSearchResultForType relies on when it indexes the dictionary.
                    if (itemCountDictionary[type] == 0)
                    {
                        itemCountDictionary[type] = toAdd;
                    }
                }
            }
        }

        /// <summary>
        /// A category whose total fits within softMax keeps all its items, uses up that space and
        /// leaves the count of open categories. A larger category is marked 0 so that it shares the
        /// leftover space later. A category with no items is not recorded.
        /// </summary>
        private void CalculateSpaceUsedForCategory(SearchItemType type, int softMax, ref int spaceLeft, ref int categoryLeft)
        {
            int itemCount = GetSearchResultCountForType(type);

            if ( itemCount > 0 )
            {
                if ( itemCount <= softMax )
                {
                    itemCountDictionary[type] = itemCount;
                    spaceLeft -= itemCount;
                    --categoryLeft;
                } 
                else
                {
                    itemCountDictionary[type] = 0;
                }
            }
        }

        /// <summary>
        /// Removes the pending debounce callback from the UI queue; ResetTimer and Dispose both
        /// depend on this.
        /// </summary>
        private void CancelTimer()
        {
            UIThread.Cancel(TypingTimerOnElapsed);
        }

        /// <summary>
        /// Builds the row for one result, casting the item's Data to the type that DataType
        /// announces. Song cells use item type 1 and get the favorite manager; artist cells use
        /// item type 4.
        /// </summary>
        private Cyrodor.UI.Core.API.List.Model.CellModel CreateActionItem(PaginatedListItem paginatedListItem, DataType type)
        {
            switch (type)
            {
                case DataType.Song:
                    KaraokeSong karaokeSong = (KaraokeSong) paginatedListItem.Data;
                    KaraokeSongCellModel karaokeSongCellModel = new KaraokeSongCellModel(favoriteManager)
                    {
                        ItemType = 1,
                        KaraokeSong = karaokeSong
                    };

                    return karaokeSongCellModel;
                case DataType.Artist:
                    Artist artist = (Artist) paginatedListItem.Data;
                    ArtistCellModel artistCellModel = new ArtistCellModel
                    {
                        ItemType = 4,
                        Artist = artist,
                    };

                    return artistCellModel;
            }

            return null;
        }

        private SearchResultCellModel CreateHeaderItem(SearchItemType type, PaginatedList paginatedList, bool showViewAll)
        {
            SearchResultCellModel searchResultCellModel = CreateSearchResultListItemData(CreateResultTitle(type), searchResults.SearchQuery, paginatedList, 3, showViewAll, type, null);
            return searchResultCellModel;
        }
        
        /// <summary>
        /// Counts items across all paginated lists of the type, not just the first list.
        /// </summary>
        private int GetSearchResultCountForType(SearchItemType type)
        {
            return searchResults.ResultCollection[type].PaginatedLists.Sum(paginatedList => paginatedList.Items.Count);
        }

        /// <summary>
        /// Reacts only to changes in the subscription plan or type. isSubscribed is recomputed from
        /// the plan alone, and the icons of the existing cells are refreshed without a new search.
        /// </summary>
        private void OnAccountPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(IAccount.SubscriptionPlan) || propertyChangedEventArgs.PropertyName == nameof(IAccount.SubscriptionType) )
            {
                isSubscribed = account.SubscriptionPlan != global::Communication.Galaxie.Request.SubscriptionPlan.None;
                UpdateSongTypeIcon();
            }
        }

        /// <summary>
        /// A failure after disposal is ignored. A failure in any one of the four searches sets the
        /// error state. The failed type never stores a result, so the count of four is not reached
        /// and no list is built for that search.
        /// </summary>
        private void OnFail(Error error)
        {
            if (IsDisposed)
                return;
            
            SetErrorStatus(error);
            SearchState = SearchResultState.Error;
        }
        
        /// <summary>
        /// Re-runs the last search text at once, without going through the debounce timer.
        /// </summary>
        public override void Retry()
        {
            base.Retry();
            
            SendSearchMetadata(searchText);
        }

        /// <summary>
        /// Each search stores its result under its own type. The lock is shared with
        /// SendSearchMetadata, so clearing for a new search and storing a result cannot interleave.
        /// </summary>
        private void OnSearchResult(SearchItemType itemType, SearchResultCollection collection)
        {
            if (IsDisposed)
                return;
            
            lock (searchResults)
            {
                searchResults.ResultCollection[itemType] = collection;

                // Four is the number of searches issued in SendSearchMetadata, so the list is
                // built only once the last of them has arrived.
                if (searchResults.ResultCollection.Count == 4)
                {
                    BuildSearchResults();
                    UpdateStateOnDone();
                }
            }
        }

        /// <summary>
        /// Cancelling before posting keeps at most one pending timer. For example, typing "a", "ab"
        /// and "abc" in quick succession runs a single search for "abc".
        /// </summary>
        private void ResetTimer()
        {
            CancelTimer();
            UIThread.PostDelayed(TypingTimerOnElapsed, 1500L);
        }

        /// <summary>
        /// Under the lock, clears the shown list and the old results and records the query before
        /// any request starts, so the headers show this search's text. The loading states are set
        /// before the requests are posted.
        /// </summary>
        private void SendSearchMetadata(string textToSearch)
        {
            lock(searchResults) 
            {
                ItemList = emptyList;
                searchResults.ResultCollection.Clear();
                searchResults.SearchQuery = textToSearch;
            }

            SearchState = SearchResultState.Loading;
            Status = LoadingStatus.Loading;

            // The four requests are created inside an action posted to the UI queue, so the
            // promise fields are assigned there rather than in the caller.
            UIThread.Post(() =>
            {
                promiseSongTitleSearch = remoteQuery.Search(textToSearch, SearchType.Song, SearchField.Title);
                promiseSongTitleSearch.OnThen += (collection) => OnSearchResult(SearchItemType.SongFromTitle, collection);
                promiseSongTitleSearch.OnOtherwise += OnFail;

                promiseSongArtistSearch = remoteQuery.Search(textToSearch, SearchType.Song, SearchField.Artist);
                promiseSongArtistSearch.OnThen += (collection) => OnSearchResult(SearchItemType.SongFromArtist, collection);
                promiseSongArtistSearch.OnOtherwise += OnFail;

                promiseSongLyricsSearch = remoteQuery.Search(textToSearch, SearchType.Song, SearchField.Lyrics);
                promiseSongLyricsSearch.OnThen += (collection) => OnSearchResult(SearchItemType.SongFromLyrics, collection);
                promiseSongLyricsSearch.OnOtherwise += OnFail;

                promiseArtistNameSearch = remoteQuery.Search(textToSearch, SearchType.Artist, SearchField.Title);
                promiseArtistNameSearch.OnThen += (collection) => OnSearchResult(SearchItemType.Artist, collection);
                promiseArtistNameSearch.OnOtherwise += OnFail;
            }
            );
        }

        /// <summary>
        /// Cancels every outstanding search before deciding what to do with the current text. Empty
        /// text issues no request and returns to the initial state without a loader.
        /// </summary>
        private void TypingTimerOnElapsed()
        {
            promiseSongTitleSearch?.Cancel();
            promiseSongArtistSearch?.Cancel();
            promiseSongLyricsSearch?.Cancel();
            promiseArtistNameSearch?.Cancel();

            string text = SearchText;
            if (!string.IsNullOrEmpty(text))
            {
                SendSearchMetadata(text);
            } 
            else
            {
                ItemList = emptyList;
                SearchState = SearchResultState.Initial;
                Status = LoadingStatus.Done;
            }
        }

        /// <summary>
        /// Only song cells are touched; each icon comes from isSubscribed together with the song's
        /// AssetAccess.
        /// </summary>
        private void UpdateSongTypeIcon()
        {
            if (ItemList != null)
            {
                foreach ( ICellModel myCell in ItemList )
                {
                    if ( myCell is KaraokeSongCellModel karaokeSongCellModel ) 
                    {
                        karaokeSongCellModel.IconType = SongIconTypeHelper.GetIconType(isSubscribed, karaokeSongCellModel.KaraokeSong.AssetAccess);
                    }
                }
            }
        }

        /// <summary>
        /// HasResult requires at least one cell, headers included; otherwise the state is NoResult.
        /// </summary>
        private void UpdateStateOnDone()
        {
            SearchState = ItemList != null && ItemList.Count != 0 ? SearchResultState.HasResult : SearchResultState.NoResult;
            Status = LoadingStatus.Done;
        }

        /// <summary>
        /// Per-search store of the query and of one SearchResultCollection for each type searched.
        /// </summary>
        private class KaraokeSearchResultCollection
        {
            public string SearchQuery { get; set; }

            public Dictionary<SearchItemType, SearchResultCollection> ResultCollection { get; } =
                new Dictionary<SearchItemType, SearchResultCollection>(4);

            /// <summary>
            /// Counts the types that have at least one non-empty paginated list; a type whose lists
            /// are all empty counts as no category.
            /// </summary>
            public int GetResultCategoryCount()
            {
                return ResultCollection.Values.Count(searchResult =>
                    searchResult.PaginatedLists.Count(paginatedList => paginatedList.Items.Count > 0) > 0);
            }
        }
    }
}
