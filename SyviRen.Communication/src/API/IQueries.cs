using System.Collections.Generic;
using SyviRen.Communication.API.Model;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.Communication.API.Parameters;
using System;

namespace SyviRen.Communication.API
{
    /// <summary>
    /// Payload interface for accessing query APIs.
    /// </summary>
    public interface IQueries
    {
        /// <summary>
        /// Moves paginations in a grid forward or back
        /// </summary>
        /// <param name="action">Action DIRECTION.</param>
        /// <param name="paginatedLists">List of the Lists instances for the grid lists in question.</param>
        /// <returns>The Paginated List Collection of the new page instances.</returns>
        Promise<PaginatedListCollection, Error> ChangePage(ChangePageAction action, IEnumerable<PaginatedList> paginatedLists);

        /// <summary>
        /// Contacts us.
        /// </summary>
        /// <returns>The empty promise.</returns>
        /// <param name="contactUsCategoryKey">Contact Us category key.</param>
        /// <param name="email">Email.</param>
        /// <param name="name">Name.</param>
        /// <param name="comment">Comments.</param>
        Promise<CyrodorVoid, Error> ContactUs(string contactUsCategoryKey, string email, string name, string comment);

        /// <summary>
        /// Requests to delete profile video playlist tune history.
        /// </summary>
        Promise<CyrodorVoid, Error> DeleteProfileVideoPlaylistTuneHistory();

        /// <summary>
        /// Requests to get Byte array to be used as Google payload
        /// </summary>
        Promise<AndroidDeveloperPayload, Error> GetAndroidDeveloperPayload();

        /// <summary>
        /// Gets the Contact Us categories.
        /// </summary>
        /// <returns>The categories names for the contact us category picker.</returns>
        Promise<ContactUsCategoryCollection, Error> GetContactUsCategories();

        /// <summary>
        /// Fetch a list of FAQs from CMS URL.
        /// </summary>
        /// <returns>FAQ Content URL with promise returns content.</returns>
        Promise<Content, Error> GetFaq();

        /// <summary>
        /// Requests to get favorites.
        /// Returns a paginated list of favorite artists, channels, concerts, tracks and karaoke songs.
        /// </summary>
        /// <returns>The favorites.</returns>
        /// <param name="likeableTypes">Artist, Channel, Concert, Karaoke or Track.</param>
        /// <param name="likeStatus">Only Liked status is available.</param>
        /// <param name="option">Option.</param>
        Promise<PaginatedList, Error> GetFavorites(IEnumerable<LikeableType> likeableTypes, LikeStatus likeStatus,
                                                   PaginatedListOption option);

        /// <summary>
        /// Gets the Section content from the provided page and section IDs
        /// <param name="pageID">The Page ID that contains the section to get items from</param>
        /// <param name="sectionID">The ID of the section to get the items from</param>
        /// </summary>
        Promise<SectionItemList, Error> GetItemSection(string pageID, string sectionID);

        /// <summary>
        /// Gets the lists of metadata given the contextual query (i.e. tag requirement)
        /// </summary>
        /// <returns>The lists response containing the collection of lists satisfying the query</returns>
        /// <param name="query">The collection of query parameters establishing the context for the request</param>
        Promise<PaginatedListCollection, Error> GetMetadataLists(IEnumerable<QueryParam> query);

        /// <summary>
        /// Requests the page collection given a pageID/section type
        /// </summary>
        /// <param name="pageID">The Page ID to fetch sections for.</param>
        Promise<PageCollection, Error> GetPageStructure(string pageID);

        /// <summary>
        /// Fetch a privacy policy content from CMS URL
        /// </summary>
        /// <returns>Privacy policy URL</returns>
        Promise<Content, Error> GetPrivacyPolicy();

        /// <summary>
        /// Requests to get profile video playlist tune history.
        /// </summary>
        /// <param name="option">The option to support pagination, there's no contextual filtering.</param>
        Promise<PaginatedList, Error> GetProfileVideoPlaylistTuneHistory(PaginatedListOption option);

        /// <summary>
        /// Get the Application Server Information.
        /// </summary>
        /// <returns>Server information</returns>
        Promise<ServerInfo, Error> GetServerInfo();

        /// <summary>
        /// Get the song queue limit.
        /// </summary>
        Promise<SongQueueLimit, Error> GetSongQueueLimit();

        /// <summary>
        /// Requests to get store account information.
        /// </summary>
        /// <returns>The store account.</returns>
        Promise<StoreAccount, Error> GetStoreAccount(StoreType store);

        /// <summary>
        /// Requests to get the store available products per client
        /// </summary>
        Promise<StoreAvailableProducts, Error> GetStoreAvailableProducts();

        /// <summary>
        /// Fetch a terms and conditions content from CMS URL
        /// </summary>
        /// <returns>Terms and conditions URL.</returns>
        Promise<Content, Error> GetTermsAndConditions();

        /// <summary>
        /// Requests to get User Preference Center.
        /// </summary>
        /// <returns>The User Preference Center url.</returns>
        /// <param name="backUrl">URL to return to.</param>
        Promise<UserPreferenceCenterData, Error> GetUserPreferenceCenterUri(string backUrl);

        /// <summary>
        /// Requests to get a paginated artist list per category.
        /// If a category is not specified, results may not be filtered by category.
        /// </summary>
        /// <param name="karaokeGenreIdFilter">Optional - else null string for all</param>
		/// <param name="option">Option.</param>
		/// <returns>Paginated song list.</returns>
		Promise<PaginatedList, Error> KaraokeArtistGetList(string karaokeGenreIdFilter, PaginatedListOption option);

		/// <summary>
		/// Karaokes the get.
		/// </summary>
		/// <returns>The get.</returns>
		/// <param name="karaokeSongIdList">The list of karaoke song ids.</param>
		/// <param name="dataOptions">Data options.</param>
		Promise<KaraokeSongList, Error> KaraokeGet(IList<string> karaokeSongIdList, IEnumerable<DataOption> dataOptions);

		/// <summary>
		/// Requests to get a filtered list with present choice filters and associated ids.
		/// Due to pagination, this will only have data for the first page of karaoke songs and artists.
		/// Karaoke songs list will be limited to 36 entries, i.e. 2 full pages in the current UI.
		/// Involved filters:
		/// karaokeGenreIdFilter (optional)
		/// karaokeArtistGenreIdFilter (filter songs by artist genre instead, requires karaokeGenreIdFilter and is mutually exclusive from languageCodeFilter, optional)
		/// languageCodeFilter (optional)
		/// eraCodeFilter (optional)
		/// </summary>
		/// <returns>The filtered results.</returns>
		/// <param name="karaokeGenreIdFilter"></param>
		/// <param name="karaokeArtistGenreIdFilter"></param>
		/// <param name="languageCodeFilter"></param>
		/// <param name="eraCodeFilter"></param>
		/// <param name="dataOptions">If provided, filter by specific associated data type. Also contains session info.</param>
		Promise<KaraokeFilteredListInfo, Error> KaraokeGetFilteredListInfoByIds
			(string karaokeGenreIdFilter, string karaokeArtistGenreIdFilter, string languageCodeFilter,
			 string eraCodeFilter, IEnumerable<DataOption> dataOptions);

		/// <summary>
		/// Requests to get a paginated karaoke song list available with optional filters (karaokeGenreIdFilter, languageCodeFilter, eraCodeFilter
		/// and/or artistId). The backend always refine the query to required permissions (i.e. on basis of session info).
        /// It will return paginated karaoke song list.
		/// </summary>
		/// <returns>Paginated song list.</returns>
		/// <param name="karaokeGenreIdFilter">Optional. If provided and null, track is restricted from the view panel.</param>
		/// <param name="languageCodeFilter">Optional. If provided and null, track is restricted from the view panel.</param>
		/// <param name="eraCodeFilter">Optional. If not provided or null, no history filtering.</param>
		/// <param name="option">Option.</param>
		Promise<PaginatedList, Error> KaraokeGetList(string karaokeGenreIdFilter, string languageCodeFilter, string eraCodeFilter,
                                    PaginatedListOption option);

		/// <summary>
		/// Karaokes the song playlist get list by i ds.
		/// </summary>
		/// <returns>The song playlist get list by i ds.</returns>
		/// <param name="partyMixIds">Party mix identifiers.</param>
		/// <param name="partyMixDataOption">Party mix data option. Eg: { Session, [ Items?count=X ] }</param>
		/// <param name="karaokeSongDataOption">Karaoke song data option. Eg: { Session }.</param>
		Promise<KaraokePartyMixList, Error> KaraokeGetPartyMixesByIds(IList<string> partyMixIds,
                                             IEnumerable<DataOption> partyMixDataOption, IEnumerable<DataOption> karaokeSongDataOption);

		/// <summary>
		/// Requests to view karaoke song
		/// </summary>
		/// <returns>The karaoke play panel information.</returns>
		/// <param name="karaokeID">Karaoke identifier for requesting playback of this song.</param>
		/// <param name="type">Mix type.</param>
		/// <param name="theme">Theme type.</param>
		Promise<KaraokePlayInfo, Error> KaraokePlay(string karaokeID, KaraokeMixType type, KaraokeThemeType theme);

		/// <summary>
		/// Requests to get a paginated library list available for the user.
		/// It will return paginated library list.
		/// </summary>
		/// <returns>The library list.</returns>
		/// <param name="option">Option.</param>
		Promise<PaginatedList, Error> LibraryGetList(PaginatedListOption option);

		/// <summary>
		/// Requests to reset a user password.
		/// </summary>
		/// <returns>The empty promise.</returns>
		/// <param name="email">User email.</param>
		Promise<CyrodorVoid, Error> ResetPassword(string email);

		/// <summary>
		/// Searches the specified search text.
		/// </summary>
		/// <remarks>
		/// Retrieve a list of results matching the specified search text (log level "default" can exclude Vibe included in the results defined in the service).
		/// The results are based on the queries presents in the <paramref name="option"/> parameter or a default limit set on the service side.
		/// If the <paramref name="searchType"/> parameter is not set, the request will return a list of content categories (no data[] items, only conditional extensions)
		/// similar to the response fo the Page query, both will contain count > 0 if their content has search results.
		/// </remarks>
		/// <param name="searchText">The search test.</param>
		/// <param name="searchType">The Content type to get the search result from (provide <c>null</c> string if not specified searching for all).</param>
		/// <param name="searchField">The Search field for specializing the type of the search (provided <c>SearchField.None</c> if not specified searching for all).</param>
		/// <param name="option">Option.</param>
		Promise<SearchResultCollection, Error> Search(string searchText, SearchType searchType, SearchField searchField, PaginatedListOption option);

		/// <summary>
		/// Sets the like status.
		/// </summary>
		/// <returns>The empty promise.</returns>
		/// <param name="likeableType">Likeable type.</param>
		/// <param name="id">Identifier.</param>
		/// <param name="likeStatus">Like status.</param>
		Promise<CyrodorVoid, Error> SetLikeStatus(LikeableType likeableType, string id,
										 LikeStatus likeStatus);
    }
}
