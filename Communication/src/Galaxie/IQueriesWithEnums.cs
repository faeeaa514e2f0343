using System.Collections.Generic;
using Cyrodor.UI.Core.API.Utils;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;

namespace Communication.Galaxie
{
    /// <summary>
    /// Mix variant requested for playback; KaraokePlay copies it unchanged into
    /// KaraokePlayRequest.MixType, so the server decides what each member means and a rename or
    /// reorder here changes the request sent.
    /// </summary>
    public enum KaraokeMixType
    {
        /// <summary>
        /// Lead vocal.
        /// </summary>
        Karaoke,

        /// <summary>
        /// Lead vocal, fast forward.
        /// </summary>
        KaraokeFast,

        /// <summary>
        /// Lead vocal removed.
        /// </summary>
        VocalLess,

        /// <summary>
        /// Lead vocal removed, fast forward.
        /// </summary>
        VocalLessFast
    }

    /// <summary>
    /// Theme variant requested for playback; KaraokePlay passes it unchanged into
    /// KaraokePlayRequest.Theme alongside the mix type.
    /// </summary>
    public enum KaraokeThemeType
    {
        /// <summary>
        /// Extended theme.
        /// </summary>
        Long,
        /// <summary>
        /// Short theme.
        /// </summary>
        Short,
        /// <summary>
        /// No theme.
        /// </summary>
        None
    }

    /// <summary>
    /// Which field of the metadata a Search matches the text against; sent unchanged as
    /// SearchMetadata.SearchField.
    /// </summary>
    public enum SearchField
    {
        Text,
        Artist,
        Song,
    }

    /// <summary>
    /// Kind of metadata a Search returns; sent unchanged as SearchMetadata.SearchType, with All
    /// meaning no restriction on kind.
    /// </summary>
    public enum SearchType
    {
        All,
        Album,
        Artist,
        Playlist,
        Song,
        Video,
        /// <summary>
        /// Keeps the underscore so the member name stays as it stands wherever the enum name is
        /// used.
        /// </summary>
        Video_episode
    }

    /// <summary>
    /// Direction for ChangePage; one action applies to every list passed in the same call.
    /// </summary>
    public enum ChangePageAction
    {
        First,
        Last,
        Next,
        Previous,
    }

    /// <summary>
    /// Asynchronous entry point to the Galaxie server; every call returns a promise at once and
    /// settles it later with the result or an Error.
    /// </summary>
    public interface IQueries
    {
        /// <summary>
        /// Changes the page for the PaginatedLists.
        /// PaginatedLists can be delivered in pages to optimize the data transfer and smoothen the operations.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="paginatedLists"></param>
        /// <returns></returns>
        Promise<PaginatedListCollection, Error> ChangePage(ChangePageAction action, IEnumerable<PaginatedList> paginatedLists);
        /// <summary>
        /// The client version is added by the implementation, so callers pass only the form fields.
        /// </summary>
        Promise<CyrodorVoid, Error> ContactUs(string contactUsCategoryKey, string email, string name, string comment);
        /// <summary>
        /// Settles with no value on success; only success or failure carries meaning.
        /// </summary>
        Promise<CyrodorVoid, Error> DeleteProfileVideoPlaylistTuneHistory();
        Promise<ContactUsCategoryCollection, Error> GetContactUsCategories();
        Promise<Content, Error> GetFaq();
        /// <summary>
        /// Gets the content of the user's favorites library for the specified favorite types and favorite status.
        /// </summary>
        /// <param name="likeableTypes">Favorite types.</param>
        /// <param name="likeStatus">Status of the list of favorites to be returned.</param>
        /// <param name="option">Specifies pagination behavior.</param>
        Promise<PaginatedList, Error> GetFavorites(IEnumerable<LikeableType> likeableTypes, LikeStatus likeStatus, PaginatedListOption option);
        Promise<SectionItemList, Error> GetItemSection(string pageID, string sectionID);
        /// <summary>
        /// Sends every query in one request and returns one paginated list per query in a single
        /// collection.
        /// </summary>
        Promise<PaginatedListCollection, Error> GetMetadataLists(IEnumerable<QueryParam> query);
        /// <summary>
        /// Returns the page layout for the given page identifier; section contents come separately
        /// from GetItemSection.
        /// </summary>
        Promise<PageCollection, Error> GetPageStructure(string pageID);
        Promise<Content, Error> GetPrivacyPolicy();
        /// <summary>
        /// Gets the history of the karaoke performance requests made by a profile.
        /// </summary>
        ///
        /// <param name="option">The pagination options.</param>
        ///
        /// <returns>The read only collection of the karaoke performance requests.</returns>
        Promise<PaginatedList, Error> GetProfileVideoPlaylistTuneHistory(PaginatedListOption option);

        /// <summary>
        /// Get information about the Galaxie server.
        /// </summary>
        Promise<ServerInfo, Error> GetServerInfo();

        /// <summary>
        /// Gets the maximum number of songs allowed in the user's song queue.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        /// <see cref="Request.Implementation.KaraokeGetSongQueueLimit"/>
        Promise<SongQueueLimit, Error> GetSongQueueLimit();

        /// <summary>
        /// Gets the metadata containing <see cref="StoreAccount">store accounts</see> the current user has for the requested
        /// <paramref name="store"/> platform.
        /// </summary>
        /// <param name="store">Platform the store accounts are issued for.</param>
        /// <returns></returns>
        Promise<StoreAccount, Error> GetStoreAccount(StoreType store);

        /// <summary>
        /// Gets the additional products the current user can acquire.
        /// </summary>
        /// <returns></returns>
        Promise<StoreAvailableProducts, Error> GetStoreAvailableProducts();
        /// <summary>
        /// Works with or without a session; the implementation picks the request type from the
        /// session state.
        /// </summary>
        Promise<Content, Error> GetTermsAndConditions();
        /// <summary>
        /// The back URL is passed through unchanged to the server request.
        /// </summary>
        Promise<UserPreferenceCenterData, Error> GetUserPreferenceCenterUri(string backUrl);
        /// <summary>
        /// Only genre filtering and paging are applied to artists.
        /// </summary>
        Promise<PaginatedList, Error> KaraokeArtistGetList(string karaokeGenreIdFilter, PaginatedListOption option);
        /// <summary>
        /// Gets Karaokes associated with the specified ID.
        /// </summary>
        /// <param name="karaokeSongIdList">The list of the identifiers of the songs whose information is requested. The identifiers should reference songs that exist in the SD1 database.</param>
        /// <param name="dataOptions">The options on what data will be processed. For existing songs in the SD1 database, all options are available. Only the Media option is available for western songs.</param>
        /// <returns>The information on the requested songs.</returns>
        Promise<KaraokeSongList, Error> KaraokeGet(IList<string> karaokeSongIdList, IEnumerable<DataOption> dataOptions);
        /// <summary>
        /// Gets lists content based on the specified filters and the data options.
        /// </summary>
        /// <param name="karaokeGenreIdFilter">The identifier of the <see cref="KaraokeGenre"/> to filter out the songs, artists or movies by.
        /// If set to null, songs, artists or movies are not filtered out by a <see cref="KaraokeGenre"/>.
        /// All results are part of the "ALL" <see cref="KaraokeGenre"/> so if this option is set to "ALL", the results will not be filtered.
        /// </param>
        /// <param name="artistGenreIdFilter">The identifier of the artist <see cref="KaraokeGenre"/> to filter out the songs by. This filter applies to songs only. Artists and movies are not affected by this filter.
        /// If set to null, songs are not filtered out by an artist <see cref="KaraokeGenre"/>.
        /// All songs are part of the "ALL" <see cref="KaraokeGenre"/> so if this option is set to "ALL", the results will not be filtered.
        /// </param>
        /// <param name="languageCodeFilter">Language Code.</param>
        /// <param name="eraCodeFilter">Era Code.</param>
        /// <param name="dataOptions">The data options used to filter the data to be returned.</param>
        /// <returns></returns>
        Promise
            <KaraokeFilteredListInfo, Error> KaraokeGetFilteredListInfoByIds(string karaokeGenreIdFilter, string artistGenreIdFilter, string languageCodeFilter, string eraCodeFilter,
                IEnumerable<DataOption> dataOptions);
        /// <summary>
        /// Returns the values usable as genre, language and era filters in the other karaoke list
        /// calls.
        /// </summary>
        Promise<KaraokeFilterList, Error> KaraokeGetFilterListValues();
        Promise
            <PaginatedList, Error> KaraokeGetList(string karaokeGenreIdFilter, string languageCodeFilter, string eraCodeFilter,
                PaginatedListOption option);
        /// <summary>
        /// Gets party mixes content based on the specified filters and the data options.
        /// </summary>
        /// <param name="partyMixIds">The list of the Identifiers of the party mixes whose information is requested. The identifiers should reference party mixes that exist in the SD1 database.</param>
        /// <param name="partyMixDataOption">The options on what <see cref="KaraokePartyMix"/> data will be returned. For existing party mixes in the SD1 database, all options are available. Only the Media option is available for western party mixes.</param>
        /// <param name="karaokeSongDataOption">The options on what <see cref="KaraokeSong"/> data will be returned. For existing songs in the SD1 database, all options are available. Only the Media option is available for western songs.</param>
        /// <returns>The complete information on all existing karaoke party mixes present on the server database.</returns>
        Promise
            <KaraokePartyMixList, Error> KaraokeGetPartyMixesByIds(IList<string> partyMixIds,
                IEnumerable<DataOption> partyMixDataOption, IEnumerable<DataOption> karaokeSongDataOption);
        /// <summary>
        /// Requests playback data for one song with the given mix and theme.
        /// </summary>
        Promise<KaraokePlayInfo, Error> KaraokePlay(string karaokeID, KaraokeMixType mixType, KaraokeThemeType theme);
        /// <summary>
        /// Lists the user's library with the given paging options.
        /// </summary>
        Promise<PaginatedList, Error> LibraryGetList(PaginatedListOption option);
        /// <summary>
        /// Requests the reset of the password for the user specified by the Email address provided
        /// </summary>
        /// <param name="email">Email address identifying the user</param>
        Promise<CyrodorVoid, Error> ResetPassword(string email);
        /// <summary>
        /// Search the available KaraokeLiveMetadata stored on the Galaxie server using the specified query parameters and
        /// the target search type.
        /// </summary>
        /// <param name="searchText">The text to search.</param>
        /// <param name="searchField">The field where the search is executed on KaraokeLiveMetadata.</param>
        /// <param name="searchType">The type of KaraokeLiveMetadata to search for.</param>
        /// <param name="option">The pagination options.</param>
        Promise<SearchResultCollection, Error> Search(string searchText, SearchType searchType, SearchField searchField, PaginatedListOption option);
        /// <summary>
        /// Settles with no value on success; the server response body is ignored.
        /// </summary>
        Promise<CyrodorVoid, Error> SetLikeStatus(LikeableType likeableType, string id, LikeStatus likeStatus);
    }
}
