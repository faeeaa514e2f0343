/*
 * Turns calls on the query interface into server requests. Each method asks the request factory
 * for a request object of one RequestType, casts it to its concrete class, fills it from its
 * arguments and from serverConfig, and queues it with the request manager. A new Promise is
 * created for every call and returned at once. Typed results are chained straight through to it,
 * while calls with no useful payload turn success into a CyrodorVoid promise fulfilled with null.
 * The session provider is read only by the privacy-policy and terms methods, to choose between the
 * session and sessionless request variants.
 */
using System;
using System.Collections.Generic;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.Implementation.Request;
using SyviRen.Communication.Implementation.Request.Implementation;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Communication.Implementation
{
	/// <summary>
	/// Keeps no per-call state: the four collaborators are set once in the constructor and only
	/// read afterwards, so the query methods can be called in any order.
	/// </summary>
	internal class QueryMaker : IQueries, IDisposable
	{
		/// <summary>
		/// Source of request objects; each method casts what it returns, so a RequestType mapped to
		/// a different class fails with InvalidCastException before anything is queued.
		/// </summary>
		private readonly IRequestFactory requestFactory;

		/// <summary>
		/// Queue that sends the built requests and yields a Promise of DataModel, Error for each
		/// one.
		/// </summary>
		private readonly IRequestManager requestManager;

		/// <summary>
		/// Supplies client-wide values (language, platform, product, client version) that callers
		/// never pass in.
		/// </summary>
		private readonly IServerConfig serverConfig;

		/// <summary>
		/// Read only to decide whether the privacy-policy and terms requests can use the
		/// session-bound variant.
		/// </summary>
		private readonly ISessionProvider sessionProvider;


		/// <summary>
		/// Every dependency is checked before any field is assigned, so a null argument throws
		/// ArgumentNullException naming that parameter and no half-initialised instance exists.
		/// </summary>
		public QueryMaker(ISessionProvider sessionProvider, IRequestFactory requestFactory, IRequestManager requestManager, IServerConfig serverConfig)
		{
			if (sessionProvider == null)
			{
				throw new ArgumentNullException("sessionProvider");
			}

			if (requestFactory == null)
			{
				throw new ArgumentNullException("requestFactory");
			}

			if (requestManager == null)
			{
				throw new ArgumentNullException("requestManager");
			}

			if (serverConfig == null)
			{
				throw new ArgumentNullException("serverConfig");
			}

			this.sessionProvider = sessionProvider;
			this.requestFactory = requestFactory;
			this.requestManager = requestManager;
			this.serverConfig = serverConfig;
		}

		/// <summary>
		/// Every list's token goes into one request, so a single round trip moves all the given
		/// lists to their next or previous page together.
		/// </summary>
		public Promise<PaginatedListCollection, Error> ChangePage(ChangePageAction action, IEnumerable<PaginatedList> paginatedLists)
		{
			ChangePage request = (ChangePage) this.requestFactory.Get(BaseRequest.RequestType.ChangePage);
			request.Action = action;
			// Tokens are added in enumeration order; an empty sequence sends a request with no
			// tokens, and a null sequence throws NullReferenceException before anything is queued.
			foreach (PaginatedList list in paginatedLists)
			{
				request.PaginationTokens.Add(list.Token);
			}

			Promise<PaginatedListCollection, Error> promise = new Promise<PaginatedListCollection, Error>();
			// The queued request's DataModel outcome is handed over to the typed promise returned
			// to the caller.
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

	    /// <summary>
	    /// The server's reply body is dropped: callers only learn success or the Error.
	    /// </summary>
	    public Promise<CyrodorVoid, Error> ContactUs(string contactUsCategoryKey, string email, string name, string comment)
		{
			ContactUs request = (ContactUs) this.requestFactory.Get(BaseRequest.RequestType.ContactUs);
			request.Email = email;
			request.Name = name;
			request.Comment = comment;
			request.CategoryKey = contactUsCategoryKey;
			// The client version comes from serverConfig, not from the caller, so every message
			// carries the version of the running build.
			request.ClientVersion = this.serverConfig.ClientVersion;
			Promise<CyrodorVoid, Error> promise = new Promise<CyrodorVoid, Error>();
			Promise<DataModel, Error> requestPromise = this.requestManager.QueueRequest(request);
			// Success is mapped to Fulfill(null) because CyrodorVoid carries no data and the
			// DataModel reply is not needed.
			requestPromise.OnThen += d => promise.Fulfill(null);
			// Failures pass the request's Error through unchanged.
			requestPromise.OnOtherwise += promise.Fail;
			return promise;
		}

	    /// <summary>
	    /// Takes no arguments; the request as built by the factory is queued unchanged, and only
	    /// success or failure reaches the caller.
	    /// </summary>
	    public Promise<CyrodorVoid, Error> DeleteProfileVideoPlaylistTuneHistory()
		{
			var request = (DeleteProfileVideoPlaylistTuneHistoryRequest)requestFactory.Get(BaseRequest.RequestType.DeleteProfileVideoPlaylistTuneHistory);
			Promise<CyrodorVoid, Error> promise = new Promise<CyrodorVoid, Error>();
			Promise<DataModel, Error> requestPromise = requestManager.QueueRequest(request);
			requestPromise.OnThen += d => promise.Fulfill(null);
			requestPromise.OnOtherwise += promise.Fail;
			return promise;
		}

	    /// <summary>
	    /// Follows the standard dispose pattern: the work goes to Dispose(bool) with true, and
	    /// finalization is suppressed because there is nothing left for a finalizer to do.
	    /// </summary>
	    public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public Promise<AndroidDeveloperPayload, Error> GetAndroidDeveloperPayload()
		{
			GetPlayStoreDeveloperPayload request = (GetPlayStoreDeveloperPayload) this.requestFactory.Get(BaseRequest.RequestType.GetPlayStoreDeveloperPayload);
			Promise<AndroidDeveloperPayload, Error> promise = new Promise<AndroidDeveloperPayload, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		public Promise<ContactUsCategoryCollection, Error> GetContactUsCategories()
		{
			GetContactUsCategories request = (GetContactUsCategories) this.requestFactory.Get(BaseRequest.RequestType.GetContactUsCategories);
			Promise<ContactUsCategoryCollection, Error> promise = new Promise<ContactUsCategoryCollection, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// The factory's request is queued without a cast because no fields need to be set.
		/// </summary>
		public Promise<Content, Error> GetFaq()
		{
			var request = this.requestFactory.Get(BaseRequest.RequestType.GetFaq);
			Promise<Content, Error> promise = new Promise<Content, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// Each requested likeable type is added to the request's own LikeableTypes collection, so
		/// an empty sequence adds none and a null sequence throws before queueing.
		/// </summary>
		public Promise<PaginatedList, Error> GetFavorites(IEnumerable<LikeableType> likeableTypes, LikeStatus likeStatus, PaginatedListOption option)
		{
			GetFavorites request = (GetFavorites) this.requestFactory.Get(BaseRequest.RequestType.GetFavorites);
			request.LikeStatus = likeStatus;
			request.Option = option;
			foreach (LikeableType type in likeableTypes)
			{
				request.LikeableTypes.Add(type);
			}

			Promise<PaginatedList, Error> promise = new Promise<PaginatedList, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		public Promise<SectionItemList, Error> GetItemSection(string pageID, string sectionID)
		{
			GetItemSectionRequest request = (GetItemSectionRequest) this.requestFactory.Get(BaseRequest.RequestType.GetItemSection);
			request.PageID = pageID;
			request.SectionID = sectionID;
			Promise<SectionItemList, Error> promise = new Promise<SectionItemList, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// The query parameters are handed to the request as given and are not inspected here.
		/// </summary>
		public Promise<PaginatedListCollection, Error> GetMetadataLists(IEnumerable<QueryParam> query)
		{
			GetMetadataLists request = (GetMetadataLists) this.requestFactory.Get(BaseRequest.RequestType.GetMetadataLists);
			request.Queries = query;

			Promise<PaginatedListCollection, Error> promise = new Promise<PaginatedListCollection, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		public Promise<PageCollection, Error> GetPageStructure(string pageID)
		{
			GetPageStructureRequest request = (GetPageStructureRequest) this.requestFactory.Get(BaseRequest.RequestType.GetPageStructure);
			request.PageID = pageID;
			Promise<PageCollection, Error> promise = new Promise<PageCollection, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// The session is checked once, and that single result picks both the request type and
		/// whether the extra fields are filled. Example: if IsSessionValid returns false, the
		/// factory is asked for GetPrivacyPolicyWithoutSession and the cast to that class succeeds.
		/// </summary>
		public Promise<Content, Error> GetPrivacyPolicy()
		{
			bool session = this.sessionProvider.IsSessionValid();
			var request = this.requestFactory.Get(session ? BaseRequest.RequestType.GetPrivacyPolicy : BaseRequest.RequestType.GetPrivacyPolicyWithoutSession);
			// Only the sessionless variant gets Language, Platform and Product from serverConfig;
			// the session variant is queued as the factory returns it.
			if (!session)
			{
				var requestWithoutSession = (GetPrivacyPolicyWithoutSession)request;
				requestWithoutSession.Language = this.serverConfig.Language;
				requestWithoutSession.Platform = this.serverConfig.Platform;
				requestWithoutSession.Product = this.serverConfig.Product;
			}
			Promise<Content, Error> promise = new Promise<Content, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// Every call adds PlayKaraoke to the request's event types, so only that kind of history
		/// event is asked for whatever the caller passes.
		/// </summary>
		public Promise<PaginatedList, Error> GetProfileVideoPlaylistTuneHistory(PaginatedListOption option)
		{
			GetProfileVideoPlaylistTuneHistoryRequest request = (GetProfileVideoPlaylistTuneHistoryRequest) this.requestFactory.Get(BaseRequest.RequestType.GetProfileVideoPlaylistTuneHistory);
			request.Option = option;
			request.EventTypes.Add(HistoryItem.EventType.PlayKaraoke);
			Promise<PaginatedList, Error> promise = new Promise<PaginatedList, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		public Promise<ServerInfo, Error> GetServerInfo()
		{
			GetServerInfo request = (GetServerInfo) this.requestFactory.Get(BaseRequest.RequestType.GetServerInfo);
			Promise<ServerInfo, Error> promise = new Promise<ServerInfo, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		public Promise<SongQueueLimit, Error> GetSongQueueLimit()
		{
			KaraokeGetSongQueueLimit request = (KaraokeGetSongQueueLimit) this.requestFactory.Get(BaseRequest.RequestType.KaraokeGetSongQueueLimit);
			Promise<SongQueueLimit, Error> promise = new Promise<SongQueueLimit, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// The store argument selects which store's account is requested.
		/// </summary>
		public Promise<StoreAccount, Error> GetStoreAccount(StoreType store)
		{
			GetStoreAccount request = (GetStoreAccount) this.requestFactory.Get(BaseRequest.RequestType.GetStoreAccount);
			request.Store = store;
			Promise<StoreAccount, Error> promise = new Promise<StoreAccount, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// The platform comes from serverConfig, so the caller cannot ask for another platform's
		/// products.
		/// </summary>
		public Promise<StoreAvailableProducts, Error> GetStoreAvailableProducts()
		{
			GetStoreAvailableProductsRequest request = (GetStoreAvailableProductsRequest) this.requestFactory.Get(BaseRequest.RequestType.GetStoreAvailableProducts);
			request.Platform = this.serverConfig.Platform;
			Promise<StoreAvailableProducts, Error> promise = new Promise<StoreAvailableProducts, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// Mirrors GetPrivacyPolicy: one session check picks the request type, and only the
		/// sessionless request gets Language, Platform and Product from serverConfig.
		/// </summary>
		public Promise<Content, Error> GetTermsAndConditions()
		{
			bool session = this.sessionProvider.IsSessionValid();
			var request = this.requestFactory.Get(session ? BaseRequest.RequestType.GetTermsAndConditions : BaseRequest.RequestType.GetTermsAndConditionsWithoutSession);
			if (!session)
			{
				var requestWithoutSession = (GetTermsAndConditionsWithoutSession)request;
				requestWithoutSession.Language = this.serverConfig.Language;
				requestWithoutSession.Platform = this.serverConfig.Platform;
				requestWithoutSession.Product = this.serverConfig.Product;
			}
			Promise<Content, Error> promise = new Promise<Content, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// The caller's back URL is passed through unchanged to the request.
		/// </summary>
		public Promise<UserPreferenceCenterData, Error> GetUserPreferenceCenterUri(string backUrl)
		{
			GetCommunicationPreferenceCenterUrl request = (GetCommunicationPreferenceCenterUrl) this.requestFactory.Get(BaseRequest.RequestType.GetCommunicationPreferenceCenterUrl);
			request.BackUrl = backUrl;
			Promise<UserPreferenceCenterData, Error> promise = new Promise<UserPreferenceCenterData, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// Genre filter and paging options are copied onto the request unchanged; this method does
		/// not check them.
		/// </summary>
		public Promise<PaginatedList, Error> KaraokeArtistGetList(string karaokeGenreIdFilter, PaginatedListOption option)
		{
			KaraokeArtistGetListRequest request = (KaraokeArtistGetListRequest) this.requestFactory.Get(BaseRequest.RequestType.KaraokeArtistGetList);
			request.Options = option;
			request.KaraokeGenreIdFilter = karaokeGenreIdFilter;
			Promise<PaginatedList, Error> promise = new Promise<PaginatedList, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// Song ids and data options are handed to the request as given; this method does not check
		/// them for null or empty.
		/// </summary>
		public Promise<KaraokeSongList, Error> KaraokeGet(IList<string> karaokeSongIdList, IEnumerable<DataOption> dataOptions)
		{
			KaraokeGetRequest request = (KaraokeGetRequest) this.requestFactory.Get(BaseRequest.RequestType.KaraokeGet);
			request.DataOptions = dataOptions;
			request.KaraokeSongIdList = karaokeSongIdList;
			Promise<KaraokeSongList, Error> promise = new Promise<KaraokeSongList, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// The artist genre filter goes to the request's ArtistGenreIdFilter, and the four filters
		/// are set by name, so their order differs from the parameter order without effect.
		/// </summary>
		public Promise<KaraokeFilteredListInfo, Error> KaraokeGetFilteredListInfoByIds(string karaokeGenreIdFilter, string karaokeArtistGenreIdFilter, string languageCodeFilter, string eraCodeFilter, IEnumerable<DataOption> dataOptions)
		{
			KaraokeGetFilteredListInfoByIdRequest request = (KaraokeGetFilteredListInfoByIdRequest)this.requestFactory.Get(BaseRequest.RequestType.KaraokeGetFilteredListInfoById);
			request.KaraokeGenreIdFilter = karaokeGenreIdFilter;
			request.ArtistGenreIdFilter = karaokeArtistGenreIdFilter;
			request.EraCodeFilter = eraCodeFilter;
			request.LanguageCodeFilter = languageCodeFilter;
			request.DataOptions = dataOptions;
			Promise<KaraokeFilteredListInfo, Error> promise = new Promise<KaraokeFilteredListInfo, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// Same filters as the filtered-info query minus the artist genre, plus paging options for
		/// a PaginatedList result.
		/// </summary>
		public Promise<PaginatedList, Error> KaraokeGetList(string karaokeGenreIdFilter, string languageCodeFilter, string eraCodeFilter, PaginatedListOption option)
		{
			KaraokeGetListRequest request = (KaraokeGetListRequest) this.requestFactory.Get(BaseRequest.RequestType.KaraokeGetList);
			request.Options = option;
			request.KaraokeGenreIdFilter = karaokeGenreIdFilter;
			request.EraCodeFilter = eraCodeFilter;
			request.LanguageCodeFilter = languageCodeFilter;
			Promise<PaginatedList, Error> promise = new Promise<PaginatedList, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// Separate data options let the mix fields and the embedded song fields be chosen
		/// independently.
		/// </summary>
		public Promise<KaraokePartyMixList, Error> KaraokeGetPartyMixesByIds(IList<string> partyMixIds, IEnumerable<DataOption> partyMixDataOption, IEnumerable<DataOption> karaokeSongDataOption)
		{
			KaraokeGetPartyMixesByIdsRequest request = (KaraokeGetPartyMixesByIdsRequest) this.requestFactory.Get(BaseRequest.RequestType.KaraokeGetPartyMixesByIds);
			request.PartyMixDataOptions = partyMixDataOption;
			request.KaraokeSongDataOptions = karaokeSongDataOption;
			request.PartyMixIds = partyMixIds;
			Promise<KaraokePartyMixList, Error> promise = new Promise<KaraokePartyMixList, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// The id, mix type and theme are copied onto the request; the KaraokePlayInfo reply is
		/// chained to the caller.
		/// </summary>
		public Promise<KaraokePlayInfo, Error> KaraokePlay(string karaokeID, KaraokeMixType mixType, KaraokeThemeType theme)
		{
			KaraokePlayRequest request = (KaraokePlayRequest) this.requestFactory.Get(BaseRequest.RequestType.KaraokePlay);
			request.KaraokeID = karaokeID;
			request.MixType = mixType;
			request.Theme = theme;
			Promise<KaraokePlayInfo, Error> promise = new Promise<KaraokePlayInfo, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		public Promise<PaginatedList, Error> LibraryGetList(PaginatedListOption option)
		{
			LibraryGetListRequest request = (LibraryGetListRequest) this.requestFactory.Get(BaseRequest.RequestType.LibraryGetList);
			request.Options = option;
			Promise<PaginatedList, Error> promise = new Promise<PaginatedList, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

		/// <summary>
		/// Language and product come from serverConfig while only the email comes from the caller;
		/// like ContactUs, success is reduced to a null-fulfilled CyrodorVoid.
		/// </summary>
		public Promise<CyrodorVoid, Error> ResetPassword(string email)
		{
			UserForgotPassword request = (UserForgotPassword) this.requestFactory.Get(BaseRequest.RequestType.UserForgotPassword);
			request.Language = this.serverConfig.Language;
			request.Product = this.serverConfig.Product;
			request.Email = email;
			Promise<CyrodorVoid, Error> promise = new Promise<CyrodorVoid, Error>();
			Promise<DataModel, Error> requestPromise = requestManager.QueueRequest(request);
			requestPromise.OnThen += d => promise.Fulfill(null);
			requestPromise.OnOtherwise += promise.Fail;
			return promise;
		}

		/// <summary>
		/// Text, search type, field and paging option are all copied onto one SearchMetadata
		/// request.
		/// </summary>
		public Promise<SearchResultCollection, Error> Search(string searchText, SearchType searchType, SearchField searchField, PaginatedListOption option)
		{
			SearchMetadata request = (SearchMetadata) this.requestFactory.Get(BaseRequest.RequestType.SearchMetadata);
			request.SearchText = searchText;
			request.SearchType = searchType;
			request.SearchField = searchField;
			request.Option = option;
			Promise<SearchResultCollection, Error> promise = new Promise<SearchResultCollection, Error>();
			this.requestManager.QueueRequest(request).ChainResultTo(promise);
			return promise;
		}

	    /// <summary>
	    /// Sets one item's like status by its type and id; the reply body is dropped and success is
	    /// reported as Fulfill(null).
	    /// </summary>
	    public Promise<CyrodorVoid, Error> SetLikeStatus(LikeableType likeableType, string id, LikeStatus likeStatus)
		{
			SetLikeStatus request = (SetLikeStatus) this.requestFactory.Get(BaseRequest.RequestType.SetLikeStatus);
			request.Id = id;
			request.LikeStatus = likeStatus;
			request.LikeableType = likeableType;
			Promise<CyrodorVoid, Error> promise = new Promise<CyrodorVoid, Error>();
			Promise<DataModel, Error> requestPromise = this.requestManager.QueueRequest(request);
			requestPromise.OnThen += d => promise.Fulfill(null);
			requestPromise.OnOtherwise += promise.Fail;
			return promise;
		}

		/// <summary>
		/// Derived classes can override this to release their own resources; the true passed by
		/// Dispose marks a call from user code, not from a finalizer.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
