/*
 * Declares the query side of the service client, covering metadata lists, content pages, store
 * data, search, favorites, history and the karaoke catalogue. Every call returns a Promise that
 * resolves with a model type or rejects with an Error. Calls with no payload resolve with
 * CyrodorVoid. Paged results come back as PaginatedList or PaginatedListCollection, and the calls
 * that produce them take a PaginatedListOption.
 */
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Utils;

namespace Communication.Galaxie
{
	public interface IQueries
	{
		Promise<PaginatedListCollection, Error> GetMetadataLists (IEnumerable<QueryParam> query);
		Promise<CyrodorVoid, Error> ContactUs (string contactUsCategoryKey, string email, string name, string comment);
		Promise<ServerInfo, Error> GetServerInfo ();
		Promise<StoreAvailableProducts, Error> GetStoreAvailableProducts ();
		Promise<StoreAccount, Error> GetStoreAccount (StoreType store);
		Promise<CyrodorVoid, Error> ResetPassword (string email);
		Promise<ContactUsCategoryCollection, Error> GetContactUsCategories ();
		Promise<Content, Error> GetPrivacyPolicy (); 
		Promise<Content, Error> GetTermsAndConditions (); 
		Promise<Content, Error> GetFaq (); 
		/// <summary>
		/// The item kind and the id travel together, so one call covers every kind listed in
		/// LikeableType.
		/// </summary>
		Promise<CyrodorVoid, Error> SetLikeStatus (LikeableType likeableType, string id, LikeStatus likeStatus);
		/// <summary>
		/// Takes previously obtained lists along with a ChangePageAction, and resolves with a new
		/// collection rather than changing those lists in place.
		/// </summary>
		Promise<PaginatedListCollection, Error> ChangePage (ChangePageAction action, IEnumerable<PaginatedList> paginatedLists);
		Promise<SearchResultCollection, Error> Search (string searchText, SearchType searchType, SearchField searchField, PaginatedListOption option);
		Promise<UserPreferenceCenterData, Error> GetUserPreferenceCenterUri (string backUrl);
		Promise<CyrodorVoid, Error> DeleteProfileVideoPlaylistTuneHistory ();
		Promise<PaginatedList, Error> GetProfileVideoPlaylistTuneHistory (PaginatedListOption option);
		Promise<PaginatedList, Error> LibraryGetList (PaginatedListOption option);
		/// <summary>
		/// Filters by one or more likeable kinds and a single like status, then pages the result
		/// with option.
		/// </summary>
		Promise<PaginatedList, Error> GetFavorites (IEnumerable<LikeableType> likeableTypes, LikeStatus likeStatus, PaginatedListOption option);

		Promise<PageCollection, Error> GetPageStructure (string pageID);
		/// <summary>
		/// Takes the same pageID as GetPageStructure plus a section ID, so a section is looked up
		/// within a given page.
		/// </summary>
		Promise<SectionItemList, Error> GetItemSection (string pageID, string sectionID);


		// Karaoke.
		Promise<KaraokeSongList, Error> KaraokeGet (IList<string> karaokeSongIdList, IEnumerable<DataOption> dataOptions);
		Promise<KaraokeFilterList, Error> KaraokeGetFilterListValues ();
		Promise<KaraokeFilteredListInfo, Error> KaraokeGetFilteredListInfoByIds (
			string karaokeGenreIdFilter,
			string karaokeArtistGenreIdFilter,
			string languageCodeFilter,
			string eraCodeFilter,
			IEnumerable<DataOption> dataOptions);
		Promise<PaginatedList, Error> KaraokeGetList (
			string karaokeGenreIdFilter,
			string languageCodeFilter,
			string eraCodeFilter,
			PaginatedListOption option);
		Promise<KaraokePlayInfo, Error> KaraokePlay (string karaokeID, KaraokeMixType type, KaraokeThemeType theme);
		/// <summary>
		/// Takes two separate data option sets, one for the party mixes and one for karaoke songs.
		/// </summary>
		Promise<KaraokePartyMixList, Error> KaraokeGetPartyMixesByIds (IList<string> partyMixIds,
			IEnumerable<DataOption> partyMixDataOption, IEnumerable<DataOption> karaokeSongDataOption);
		Promise<PaginatedList, Error> KaraokeArtistGetList (
			string karaokeGenreIdFilter, 
			PaginatedListOption option);
		Promise<SongQueueLimit, Error> GetSongQueueLimit ();
	}
}
