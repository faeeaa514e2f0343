/*
 * Forwards the app's remote calls to IQueries, and navigation logs to ILogQuery, and returns their
 * promises. Calls whose answer is a paged list go through Map, which converts the communication
 * result with PaginatedListCoreParser into a new promise. A conversion exception there becomes an
 * UnknownError. List requests get their paging from SongListOption, which builds a fresh 25-item
 * ascending option on each call, or from the defaults that IRequestDefaultValues holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Implementation;
using SyviRen.Core.Model;
using Cyrodor.UI.Core.API.Utils;
using LogItem = Communication.Galaxie.Request.Parameters.LogItem;

namespace SyviRen.Core
{
    /// <summary>
    /// The app's queries to Galaxie: each call goes to the communication layer with the app's
    /// default list options, and paged answers come back as PaginatedListCore.
    /// </summary>
    public class RemoteQuery : IRemoteQuery
    {
        private readonly IRequestDefaultValues defaultValues;
        private readonly ILogQuery logQuery;
        private readonly IQueries queries;

        /// <summary>
        /// Each dependency is checked here, so a missing one fails at construction with
        /// ArgumentNullException rather than at the first query.
        /// </summary>
        public RemoteQuery(IQueries queries, ILogQuery logQuery, IRequestDefaultValues defaultValues)
        {
            this.queries = queries ?? throw new ArgumentNullException(nameof(queries));
            this.logQuery = logQuery ?? throw new ArgumentNullException(nameof(logQuery));
            this.defaultValues = defaultValues ?? throw new ArgumentNullException(nameof(defaultValues));
        }

        public Promise<CyrodorVoid, Error> ClearHistory()
        {
            return queries.DeleteProfileVideoPlaylistTuneHistory();
        }

        public Promise<CyrodorVoid, Error> ContactUs(ContactUsCategory selectedCategory, string email, string name, string comment)
        {
            // A null category sends a null key instead of throwing.
            return queries.ContactUs(selectedCategory?.Key, email, name, comment);
        }

        /// <summary>
        /// The artist's songs with the filters given, as one paged list.
        /// </summary>
        public Promise<PaginatedListCore, Error> GetArtistKaraokeSongs(string artistId, string karaokeGenreIdFilter,
            string languageCodeFilter, string eraCodeFilter, SortCriteria sort)
        {
            // Artist is the parent and karaoke songs are the children, so the query asks for the
            // songs under artistId; null filters are sent as they come.
            var query = new QueryParam
            {
                ParentType = DataType.Artist,
                ParentId = artistId,
                ChildType = DataType.KaraokeSong,
                PaginatedListOptions = SongListOption(sort),
                Filters = new KaraokeSongFilter
                {
                    era_code = eraCodeFilter,
                    karaoke_genre_id = karaokeGenreIdFilter,
                    language_code = languageCodeFilter
                }
            };

            // One query is sent, so the collection's first list is its answer; an empty Lists
            // makes First throw, and Map turns that into a failed promise with UnknownError.
            return Map(queries.GetMetadataLists(new[] { query }), collection => PaginatedListCoreParser.Parse(collection.Lists.First()));
        }

        public Promise<ICollection<ContactUsCategory>, Error> GetContactUsCategories()
        {
            return Map(queries.GetContactUsCategories(), collection => collection.Categories);
        }

        public Promise<Content, Error> GetFaq()
        {
            return queries.GetFaq();
        }

        public Promise<PaginatedListCore, Error> GetFavorites(LikeableType likeableType)
        {
            // Only liked items of the one type are asked for, sorted by date added in ascending
            // order; the answer is itself the paged list, so Parse takes it whole, unlike the
            // metadata and page calls that pick the first of the lists.
            return Map(queries.GetFavorites(new[] { likeableType }, LikeStatus.Liked, SongListOption(SortCriteria.DateAdded)),
                PaginatedListCoreParser.Parse);
        }

        public Promise<PaginatedListCore, Error> GetHistory()
        {
            // The paging is the same as for favorites: 25 per page, by date added.
            return Map(queries.GetProfileVideoPlaylistTuneHistory(SongListOption(SortCriteria.DateAdded)), PaginatedListCoreParser.Parse);
        }

        public Promise<SectionItemList, Error> GetItemSection(string pageID, string sectionID)
        {
            return queries.GetItemSection(pageID, sectionID);
        }

        /// <summary>
        /// The page after the one the list holds, asked of the server with the list it came with.
        /// </summary>
        public Promise<PaginatedListCore, Error> GetNextPage(PaginatedListCore model)
        {
            // ChangePage works on communication lists, so the core list hands back the one it was
            // parsed from.
            var paginatedList = model.CommunicationModel;
            return Map(queries.ChangePage(ChangePageAction.Next, new[] { paginatedList }),
                collection => PaginatedListCoreParser.Parse(collection.Lists.First()));
        }

        public Promise<PageCollection, Error> GetPageStructure(string pageID)
        {
            return queries.GetPageStructure(pageID);
        }

        public Promise<Content, Error> GetPrivacyPolicy()
        {
            return queries.GetPrivacyPolicy();
        }

        public Promise<ServerInfo, Error> GetServerInfo()
        {
            return queries.GetServerInfo();
        }

        public Promise<SongQueueLimit, Error> GetSongQueueLimit()
        {
            return queries.GetSongQueueLimit();
        }

        public Promise<StoreAccount, Error> GetStoreAccount(StoreType store)
        {
            return queries.GetStoreAccount(store);
        }

        public Promise<StoreAvailableProducts, Error> GetStoreAvailableProducts()
        {
            return queries.GetStoreAvailableProducts();
        }

        public Promise<Content, Error> GetTermsAndConditions()
        {
            return queries.GetTermsAndConditions();
        }

        public Promise<UserPreferenceCenterData, Error> GetUserPreferenceCenterUri(string backUrl)
        {
            return queries.GetUserPreferenceCenterUri(backUrl);
        }

        public Promise<PaginatedListCore, Error> KaraokeArtistGetList(string karaokeGenreIdFilter, SortCriteria sort)
        {
            // Artists use the default artist option rather than SongListOption; only its sort is
            // replaced with the one asked for.
            PaginatedListOption option = defaultValues.DefaultKaraokeArtistGetListPaginatedListOption;
            option.SortCriteria = sort;
            return Map(queries.KaraokeArtistGetList(karaokeGenreIdFilter, option), PaginatedListCoreParser.Parse);
        }

        public Promise<KaraokeSongList, Error> KaraokeGet(IList<string> karaokeSongIdList, IEnumerable<DataOption> dataOptions)
        {
            return queries.KaraokeGet(karaokeSongIdList, dataOptions);
        }

        public Promise<KaraokeFilteredListInfo, Error> KaraokeGetFilteredListInfoById(string karaokeGenreIdFilter,
            string karaokeArtistGenreIdFilter, string languageCodeFilter, string eraCodeFilter)
        {
            // Unlike KaraokeGetList, this passes the default karaoke song option rather than a
            // paged list option.
            return queries.KaraokeGetFilteredListInfoByIds(karaokeGenreIdFilter, karaokeArtistGenreIdFilter, languageCodeFilter,
                eraCodeFilter, defaultValues.DefaultKaraokeSongOption);
        }

        public Promise<KaraokeFilterList, Error> KaraokeGetFilterList()
        {
            return queries.KaraokeGetFilterListValues();
        }

        public Promise<PaginatedListCore, Error> KaraokeGetList(string karaokeGenreIdFilter, string languageCodeFilter,
            string eraCodeFilter, SortCriteria option)
        {
            // Despite its name, option is a sort criterion; SongListOption wraps it into a 25-item
            // page option.
            return Map(queries.KaraokeGetList(karaokeGenreIdFilter, languageCodeFilter, eraCodeFilter, SongListOption(option)),
                PaginatedListCoreParser.Parse);
        }

        public Promise<KaraokePartyMixList, Error> KaraokeGetPartyMixesByIds(IList<string> partyMixIds,
            IEnumerable<DataOption> partyMixDataOption, IEnumerable<DataOption> karaokeSongDataOption)
        {
            return queries.KaraokeGetPartyMixesByIds(partyMixIds, partyMixDataOption, karaokeSongDataOption);
        }

        public Promise<PaginatedListCore, Error> KaraokeGetPurchasedSongs()
        {
            // Purchased songs come from the library list with the default purchased option, and no
            // sort is chosen here.
            return Map(queries.LibraryGetList(defaultValues.DefaultPurchasedSongsPaginatedListOption), PaginatedListCoreParser.Parse);
        }

        public Promise<KaraokePlayInfo, Error> KaraokePlay(string karaokeID, KaraokeMixType mixType, KaraokeThemeType theme)
        {
            return queries.KaraokePlay(karaokeID, mixType, theme);
        }

        public Promise<CyrodorVoid, Error> LogNavigationEvent(IEnumerable<LogItem> logItems)
        {
            // Navigation logs go through the log query rather than the main queries.
            return logQuery.LogNavigationEvent(logItems);
        }

        public Promise<CyrodorVoid, Error> ResetPassword(string email)
        {
            return queries.ResetPassword(email);
        }

        public Promise<SearchResultCollection, Error> Search(string searchText, SearchType searchType, SearchField searchField)
        {
            // Search answers are returned unconverted, as the server's SearchResultCollection,
            // with the default search paging.
            return queries.Search(searchText, searchType, searchField, defaultValues.DefaultSearchPaginatedListOption);
        }

        /// <summary>
        /// A promise for the source's answer turned into another form; a failure or a conversion
        /// that throws fails it with the source's error or a parser error.
        /// </summary>
        private static Promise<TResult, Error> Map<TSource, TResult>(Promise<TSource, Error> source, Func<TSource, TResult> convert)
        {
            // The returned promise is created before the source settles and is completed from the
            // source's handlers.
            var promise = new Promise<TResult, Error>();
            source.OnThen += value =>
            {
                TResult result;
                try
                {
                    // Only the conversion sits in the try; Fulfill is outside it, so an exception
                    // thrown by the promise's own handlers is not turned into a failure.
                    result = convert(value);
                }
                catch (Exception e)
                {
                    // Only the message survives: e.g. First on an empty list fails the promise
                    // with UnknownError and the message of that InvalidOperationException.
                    promise.Fail(new Error { ErrorType = ErrorType.UnknownError, Message = e.Message });
                    // Returning here keeps Fulfill from running on a promise that already failed.
                    return;
                }

                promise.Fulfill(result);
            };
            // Source errors pass through unchanged, without the UnknownError wrapping.
            source.OnOtherwise += promise.Fail;
            return promise;
        }

        private PaginatedListOption SongListOption(SortCriteria sort)
        {
            // A new option is built on each call, so setting one call's sort does not touch
            // another's; the page size is 25, the order is ascending, and the data options come
            // from the defaults.
            return new PaginatedListOption
            {
                DataOption = defaultValues.DefaultSongListDataOptions,
                MaxItem = 0,
                PageSize = 25,
                SortCriteria = sort,
                SortOrder = SortOrder.Ascending
            };
        }
    }
}
