/*
 * Implements the query interface by turning each call into a request object, queueing it on the
 * request manager and returning a promise to the caller. Each query method builds its request,
 * creates a new promise, queues the request and then links the two. Calls that return data pass
 * the queued promise's outcome straight through with ChainResultTo. Calls that return CyrodorVoid
 * attach their own handlers, dropping the response and fulfilling with null, or forwarding the
 * error. The server config supplies the client version, language, platform and product. The
 * session provider picks between the session and session-less variants of the legal-document
 * requests.
 */
using System;
using System.Collections.Generic;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request;
using Communication.Galaxie.Request.Implementation;
using Communication.Galaxie.Request.Parameters;
using Cyrodor.UI.Core.API.Utils;

// ReSharper disable RedundantArgumentDefaultValue
namespace Communication.Galaxie
{
    /// <summary>
    /// Holds no mutable state of its own, only three readonly dependencies set once in the
    /// constructor, so calls do not depend on each other's order and several can be outstanding at
    /// once.
    /// </summary>
    class QueryMaker : IQueries, IDisposable
    {
        /// <summary>
        /// Receives every request built here and returns the promise that settles when the server
        /// answers.
        /// </summary>
        private readonly IRequestManager requestManager;
        /// <summary>
        /// Source of the client-wide values copied into requests: client version, language,
        /// platform and product.
        /// </summary>
        private readonly IServerConfig serverConfig;
        /// <summary>
        /// Consulted only to check whether a valid session exists when choosing between request
        /// variants.
        /// </summary>
        private readonly ISessionProvider sessionProvider;

        public QueryMaker(ISessionProvider sessionProvider, IRequestManager requestManager,
            IServerConfig serverConfig)
        {
            // Null checks throw at construction, so a missing dependency fails here rather than on
            // the first query.
            this.sessionProvider = sessionProvider ?? throw new ArgumentNullException(nameof(sessionProvider));
            this.requestManager = requestManager ?? throw new ArgumentNullException(nameof(requestManager));
            this.serverConfig = serverConfig ?? throw new ArgumentNullException(nameof(serverConfig));
        }

        public Promise<PaginatedListCollection, Error> ChangePage(ChangePageAction action,
            IEnumerable<PaginatedList> paginatedLists)
        {
            // The request carries only the action and one pagination token per list; the lists
            // themselves are not sent.
            ChangePage request = new ChangePage { Action = action };

            // Tokens are added in the order the lists are enumerated; an empty sequence produces a
            // request with no tokens, and a null sequence throws when the foreach starts.
            foreach (var paginatedList in paginatedLists)
                request.PaginationTokens.Add(paginatedList.Token);

            // The returned promise is separate from the queued one; ChainResultTo passes the
            // queued promise's success or failure on to it.
            var result = new Promise<PaginatedListCollection, Error>();
            var promise = requestManager.QueueRequest(request);
            promise.ChainResultTo(result);
            return result;
        }

        public Promise<CyrodorVoid, Error> ContactUs(string contactUsCategoryKey, string email, string name, string comment)
        {
            // ClientVersion is read from the server config at call time and sent alongside the
            // user's category key, email, name and comment.
            var request = new ContactUs
            {
                Email = email,
                Name = name,
                Comment = comment,
                CategoryKey = contactUsCategoryKey,
                ClientVersion = serverConfig.ClientVersion
            };

            var promise = new Promise<CyrodorVoid, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            // The server's response value d is discarded, and the caller's promise is fulfilled
            // with null because CyrodorVoid carries no data.
            userRequestManager.OnThen += d => promise.Fulfill(null);
            // Failures are forwarded unchanged, so the caller sees the same Error the request
            // manager reported.
            userRequestManager.OnOtherwise += promise.Fail;
            return promise;
        }

        public Promise<CyrodorVoid, Error> DeleteProfileVideoPlaylistTuneHistory()
        {
            // Same void pattern as ContactUs; the request has no parameters, so the call clears
            // the history of the session that the request manager sends it under.
            var request = new DeleteProfileVideoPlaylistTuneHistoryRequest();
            var promise = new Promise<CyrodorVoid, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.OnThen += d => promise.Fulfill(null);
            userRequestManager.OnOtherwise += promise.Fail;
            return promise;
        }

        /// <summary>
        /// Forwards to the virtual overload with disposing set to true and then suppresses
        /// finalization. This class releases nothing itself because the overload is empty.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public Promise<ContactUsCategoryCollection, Error> GetContactUsCategories()
        {
            var request = new GetContactUsCategories();
            var promise = new Promise<ContactUsCategoryCollection, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);
            return promise;
        }

        public Promise<Content, Error> GetFaq()
        {
            var request = new GetFaqRequest();
            var promise = new Promise<Content, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);
            return promise;
        }

        public Promise<PaginatedList, Error> GetFavorites(IEnumerable<LikeableType> likeableTypes, LikeStatus likeStatus, PaginatedListOption option)
        {
            // LikeStatus and the pagination option are set directly. Each requested favorite type
            // is added to the request's own LikeableTypes collection, so an empty sequence sends
            // no type filter entries.
            var request = new GetFavorites { LikeStatus = likeStatus, Option = option };
            foreach (var likeableType in likeableTypes)
                request.LikeableTypes.Add(likeableType);

            var promise = new Promise<PaginatedList, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);
            return promise;
        }

        public Promise<SectionItemList, Error> GetItemSection(string pageID, string sectionID)
        {
            // Both identifiers are sent as given; a section is addressed by its page ID together
            // with its section ID.
            var request = new GetItemSectionRequest { PageID = pageID, SectionID = sectionID };
            var promise = new Promise<SectionItemList, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);
            return promise;
        }

        public Promise<PaginatedListCollection, Error> GetMetadataLists(IEnumerable<QueryParam> query)
        {
            // The query parameters are assigned to the request as the caller passed them, without
            // being enumerated here.
            var request = new GetMetadataLists { Queries = query };
            var promise = new Promise<PaginatedListCollection, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);
            return promise;
        }

        public Promise<PageCollection, Error> GetPageStructure(string pageID)
        {
            // Asks for the structure of a single page by its ID; the result arrives as a
            // PageCollection.
            var request = new GetPageStructureRequest() { PageID = pageID };
            var promise = new Promise<PageCollection, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);
            return promise;
        }

        public Promise<Content, Error> GetPrivacyPolicy()
        {
            // Typed as BaseRequest so that either variant chosen below can go through the same
            // queue and chain steps.
            BaseRequest request;
            // With a valid session, the plain request is enough. Without one, the session-less
            // variant is sent, carrying language, platform and product from the config instead.
            if (sessionProvider.IsSessionValid)
            {
                request = new GetPrivacyPolicy();
            }
            else
            {
                request = new GetPrivacyPolicyWithoutSession()
                {
                    Language = serverConfig.Language,
                    Platform = serverConfig.Platform,
                    Product = serverConfig.Product
                };
            }
            var promise = new Promise<Content, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);
            return promise;
        }

        public Promise<PaginatedList, Error> GetProfileVideoPlaylistTuneHistory(PaginatedListOption option)
        {
            var request = new GetProfileVideoPlaylistTuneHistoryRequest { Option = option };
            // Only PlayKaraoke events are requested, so the returned history holds karaoke play
            // entries and not other event types.
            request.EventTypes.Add(HistoryItem.EventType.PlayKaraoke);
            var promise = new Promise<PaginatedList, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);
            return promise;
        }

        public Promise<ServerInfo, Error> GetServerInfo()
        {
            var request = new GetServerInfo();
            var promise = new Promise<ServerInfo, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);
            return promise;
        }

        public Promise<SongQueueLimit, Error> GetSongQueueLimit()
        {
            // Takes no arguments; the limit returned is the one the server reports for the current
            // user.
            var request = new KaraokeGetSongQueueLimit();
            var promise = new Promise<SongQueueLimit, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);
            return promise;
        }

        public Promise<StoreAccount, Error> GetStoreAccount(StoreType store)
        {
            // Only the store platform is sent, and the returned StoreAccount describes the current
            // user's accounts on that platform.
            var request = new GetStoreAccount { Store = store };
            var promise = new Promise<StoreAccount, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);

            return promise;
        }

        public Promise<StoreAvailableProducts, Error> GetStoreAvailableProducts()
        {
            // The platform comes from the server config, not from the caller, so the product list
            // always matches the configured platform.
            var request = new GetStoreAvailableProductsRequest { Platform = serverConfig.Platform };
            var promise = new Promise<StoreAvailableProducts, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);
            return promise;
        }

        public Promise<Content, Error> GetTermsAndConditions()
        {
            // Same session check as GetPrivacyPolicy. With a valid session the plain request is
            // sent; otherwise language, platform and product are taken from the config.
            BaseRequest request;
            if (sessionProvider.IsSessionValid)
            {
                request = new GetTermsAndConditions();
            }
            else
            {
                request = new GetTermsAndConditionsWithoutSession()
                {
                    Language = serverConfig.Language,
                    Platform = serverConfig.Platform,
                    Product = serverConfig.Product
                };
            }

            var promise = new Promise<Content, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);

            return promise;
        }

        public Promise<UserPreferenceCenterData, Error> GetUserPreferenceCenterUri(string backUrl)
        {
            // The caller's backUrl is sent in the request; what the server does with it is not
            // decided here.
            var request = new GetCommunicationPreferenceCenterUrl
            {
                BackUrl = backUrl
            };

            var promise = new Promise<UserPreferenceCenterData, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);

            return promise;
        }

        public Promise<PaginatedList, Error> KaraokeArtistGetList(string karaokeGenreIdFilter, PaginatedListOption option)
        {
            // The genre filter is passed through unchanged, and the interface documents a null
            // genre filter as meaning no filtering.
            var request = new KaraokeArtistGetListRequest { Options = option, KaraokeGenreIdFilter = karaokeGenreIdFilter };

            var promise = new Promise<PaginatedList, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);

            return promise;
        }

        public Promise<KaraokeSongList, Error> KaraokeGet(IList<string> karaokeSongIdList, IEnumerable<DataOption> dataOptions)
        {
            // The ID list and data options are handed to the request as given; per the interface,
            // the available data options depend on which database the songs come from.
            var request = new KaraokeGetRequest { DataOptions = dataOptions, KaraokeSongIdList = karaokeSongIdList };
            var promise = new Promise<KaraokeSongList, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);

            return promise;
        }

        public Promise<KaraokeFilteredListInfo, Error> KaraokeGetFilteredListInfoByIds(string karaokeGenreIdFilter, string karaokeArtistGenreIdFilter, string languageCodeFilter, string eraCodeFilter,
            IEnumerable<DataOption> dataOptions)
        {
            // The second parameter is named differently from the interface but maps to
            // ArtistGenreIdFilter. The interface documents that this filter affects songs only.
            var request = new KaraokeGetFilteredListInfoByIdRequest
            {
                KaraokeGenreIdFilter = karaokeGenreIdFilter,
                ArtistGenreIdFilter = karaokeArtistGenreIdFilter,
                EraCodeFilter = eraCodeFilter,
                LanguageCodeFilter = languageCodeFilter,
                DataOptions = dataOptions
            };

            var promise = new Promise<KaraokeFilteredListInfo, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);

            return promise;
        }

        public Promise<KaraokeFilterList, Error> KaraokeGetFilterListValues()
        {
            var request = new KaraokeGetFilterListValuesRequest();

            var promise = new Promise<KaraokeFilterList, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);

            return promise;
        }

        public Promise<PaginatedList, Error> KaraokeGetList(string karaokeGenreIdFilter, string languageCodeFilter, string eraCodeFilter, PaginatedListOption option)
        {
            // Unlike the artist list, this request takes language and era filters as well as the
            // genre filter.
            var request = new KaraokeGetListRequest
            {
                Options = option,
                KaraokeGenreIdFilter = karaokeGenreIdFilter,
                EraCodeFilter = eraCodeFilter,
                LanguageCodeFilter = languageCodeFilter
            };

            var promise = new Promise<PaginatedList, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);

            return promise;
        }

        public Promise<KaraokePartyMixList, Error> KaraokeGetPartyMixesByIds(IList<string> partyMixIds,
            IEnumerable<DataOption> partyMixDataOption, IEnumerable<DataOption> karaokeSongDataOption)
        {
            // Two separate option sets are sent: one for the party mix data and one for the songs
            // inside each mix.
            var request = new KaraokeGetPartyMixesByIdsRequest()
            {
                PartyMixDataOptions = partyMixDataOption,
                KaraokeSongDataOptions = karaokeSongDataOption,
                PartyMixIds = partyMixIds
            };

            var promise = new Promise<KaraokePartyMixList, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);

            return promise;
        }

        public Promise<KaraokePlayInfo, Error> KaraokePlay(string karaokeID, KaraokeMixType mixType, KaraokeThemeType theme)
        {
            // Mix type and theme are sent as the enum values declared alongside the interface.
            var request = new KaraokePlayRequest()
            {
                KaraokeID = karaokeID,
                MixType = mixType,
                Theme = theme,
            };

            var promise = new Promise<KaraokePlayInfo, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);

            return promise;
        }

        public Promise<PaginatedList, Error> LibraryGetList(PaginatedListOption option)
        {
            var request = new LibraryGetListRequest { Options = option };

            var promise = new Promise<PaginatedList, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);
            return promise;
        }

        public Promise<CyrodorVoid, Error> ResetPassword(string email)
        {
            // Language and product come from the config so no session is needed; platform is not
            // sent here, unlike the session-less legal-document requests.
            var request = new UserForgotPassword
            {
                Language = serverConfig.Language,
                Product = serverConfig.Product,
                Email = email
            };

            var promise = new Promise<CyrodorVoid, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            // Void pattern again: any response payload is ignored, and only success or failure
            // reaches the caller.
            userRequestManager.OnThen += d => promise.Fulfill(null);
            userRequestManager.OnOtherwise += promise.Fail;
            return promise;
        }

        public Promise<SearchResultCollection, Error> Search(string searchText, SearchType searchType, SearchField searchField, PaginatedListOption option)
        {
            // The interface orders searchType before searchField, and both are copied into the
            // request under the matching property names.
            var request = new SearchMetadata { SearchText = searchText, SearchType = searchType, SearchField = searchField, Option = option };
            var promise = new Promise<SearchResultCollection, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.ChainResultTo(promise);
            return promise;
        }

        public Promise<CyrodorVoid, Error> SetLikeStatus(LikeableType likeableType, string id, LikeStatus likeStatus)
        {
            // Identifies the item by its type and ID together and sets its new like status. The
            // outcome carries no data, so the void pattern is used.
            var request = new SetLikeStatus { Id = id, LikeStatus = likeStatus, LikeableType = likeableType };
            var promise = new Promise<CyrodorVoid, Error>();
            var userRequestManager = requestManager.QueueRequest(request);
            userRequestManager.OnThen += d => promise.Fulfill(null);
            userRequestManager.OnOtherwise += promise.Fail;
            return promise;
        }
        /// <summary>
        /// Empty override point for subclasses; Dispose() calls it with disposing set to true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
