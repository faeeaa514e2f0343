using System.Collections;
using System.Collections.Generic;
using SyviRen.Core.Accounts;
using SyviRen.Core.Model;
using Cyrodor.UI.Core.API.Utils;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request;
using Communication.Galaxie.Request.Parameters;
using LogItem = Communication.Galaxie.Request.Parameters.LogItem;

namespace SyviRen.Core
{
	/// <summary>
	/// Remote query factory.
	/// </summary>
	public interface IRemoteQuery
	{

		/// <summary>
		/// Gets Karaoke Play info.
		/// </summary>
		/// <returns>The play.</returns>
		/// <param name="karaokeID">Karaoke identifier.</param>
		/// <param name="mixType">Mix type.</param>
		/// <param name="theme">Theme.</param>
		Promise<KaraokePlayInfo, Error> KaraokePlay (string karaokeID, KaraokeMixType mixType, KaraokeThemeType theme);

		/// <summary>
		/// Gets the item section.
		/// </summary>
		/// <returns>The item section.</returns>
		/// <param name="pageID">Page identifier.</param>
		/// <param name="sectionID">Section identifier.</param>
		Promise<SectionItemList, Error> GetItemSection (string pageID, string sectionID);

		/// <summary>
		/// Gets the list paginated result
		/// </summary>
		/// <returns>The list paginated result.</returns>
		/// <param name="model">Paginated model item to get next page</param>
		Promise<PaginatedListCore, Error> GetNextPage (PaginatedListCore model);

		/// <summary>
		/// Gets the page structure.
		/// </summary>
		/// <returns>The page structure.</returns>
		/// <param name="pageID">Page indentifier.</param>
		Promise<PageCollection, Error> GetPageStructure (string pageID);

		/// <summary>
		/// Gets the server info.
		/// </summary>
		/// <returns>The server info.</returns>
		Promise<ServerInfo, Error> GetServerInfo ();

		/// <summary>
		/// Gets the song queue limit
		/// </summary>
		/// <returns>Song limit queue response</returns>
		Promise<SongQueueLimit, Error> GetSongQueueLimit ();

		/// <summary>
		/// Gets the store account.
		/// </summary>
		/// <returns>The store account.</returns>
		Promise<StoreAccount, Error> GetStoreAccount (StoreType store);

		/// <summary>
		/// Gets the available products for the current payment group
		/// </summary>
		/// <returns>A promise of StoreAvailableProducts.</returns>
		Promise<StoreAvailableProducts, Error> GetStoreAvailableProducts ();

		/// <summary>
		/// Log navigation events to galaxie
		/// </summary>
		/// <returns>The nav.</returns>
		/// <param name="logItems">Log items</param>
		Promise<CyrodorVoid, Error> LogNavigationEvent (IEnumerable<LogItem> logItems);

		/// <summary>
		/// Search the specified searchText, searchType, and searchField.
		/// </summary>
		/// <param name="searchText">Search text.</param>
		/// <param name="searchType">Search type.</param>
		/// <param name="searchField">Search field.</param>
		Promise<SearchResultCollection, Error> Search (string searchText, SearchType searchType, SearchField searchField);

		/// <summary>
		/// get the artist songs
		/// </summary>
		/// <param name="artistId">Artist id.</param>
		/// <param name="karaokeGenreIdFilter">select Karaoke Genre Id to filter.</param>
		/// <param name="languageCodeFilter">select language code to filter.</param>
		/// <param name="eraCodeFilter">select era to filter result.</param>
		/// <param name="sort">Sort.</param>
		Promise<PaginatedListCore, Error> GetArtistKaraokeSongs (string artistId,
			string karaokeGenreIdFilter, string languageCodeFilter, string eraCodeFilter, SortCriteria sort);


		/// <summary>
		/// KaraokeGets the list.
		/// </summary>
		/// <returns>The get list.</returns>
		/// <param name="karaokeGenreIdFilter">Select Karaoke Genre to filter.</param>
		/// <param name="languageCodeFilter">Select language code to filter.</param>
		/// <param name="eraCodeFilter">Select era to filter result.</param>
		/// <param name="option">The option.</param>
		Promise<PaginatedListCore, Error> KaraokeGetList (string karaokeGenreIdFilter, string languageCodeFilter, string eraCodeFilter, SortCriteria option);

		/// <summary>
		/// KaraokeGets the by artist.
		/// </summary>
		/// <returns>The get by artist.</returns>
		/// <param name="karaokeGenreIdFilter">select Karaoke Genre to filter.</param>
		/// <param name="sort">Sort.</param>
		Promise<PaginatedListCore, Error> KaraokeArtistGetList (string karaokeGenreIdFilter, SortCriteria sort);

		/// <summary>
		/// Gets the list of karaoke information
		/// </summary>
		/// <returns>The karaoke info list.</returns>
		/// <param name="karaokeSongIdList">Karaoke song identifier list.</param>
		/// <param name="dataOptions">Data options.</param>
		Promise<KaraokeSongList, Error> KaraokeGet (IList<string> karaokeSongIdList, IEnumerable<DataOption> dataOptions);

		/// <summary>
		/// Get the karaoke party mixes with the list of ids.
		/// </summary>
		/// <returns>The get party mixes by identifiers.</returns>
		/// <param name="partyMixIds">Karaoke ids.</param>
		/// <param name="partyMixDataOption">Party mix data option.</param>
		/// <param name="karaokeSongDataOption">Karaoke song data option.</param>
		Promise<KaraokePartyMixList, Error> KaraokeGetPartyMixesByIds (IList<string> partyMixIds,
			IEnumerable<DataOption> partyMixDataOption,
			IEnumerable<DataOption> karaokeSongDataOption);

		/// <summary>
		/// KaraokeGets the filtered list info by identifier.
		/// </summary>
		/// <returns>The get filtered list info by identifier.</returns>
		/// <param name="karaokeGenreIdFilter">Select Karaoke Genre to filter.</param>
		/// <param name="karaokeArtistGenreIdFilter">select artist genre id filter.</param>
		/// <param name="languageCodeFilter">select language code to filter.</param>
		/// <param name="eraCodeFilter">select era to filter result.</param>
		Promise<KaraokeFilteredListInfo, Error> KaraokeGetFilteredListInfoById (string karaokeGenreIdFilter,
			string karaokeArtistGenreIdFilter, string languageCodeFilter, string eraCodeFilter);

		/// <summary>
		/// KaraokeGets the filter list.
		/// </summary>
		/// <returns>The get filter list.</returns>
		Promise<KaraokeFilterList, Error> KaraokeGetFilterList ();


		/// <summary>
		/// Clears the history.
		/// </summary>
		/// <returns>The history.</returns>
		Promise<CyrodorVoid, Error> ClearHistory ();

		/// <summary>
		/// Contacts the us.
		/// </summary>
		/// <returns>The us.</returns>
		/// <param name="selectedCategory">Selected category.</param>
		/// <param name="email">Email.</param>
		/// <param name="name">Name.</param>
		/// <param name="comment">Comment.</param>
		Promise<CyrodorVoid, Error> ContactUs (
			ContactUsCategory selectedCategory, 
			string email, 
			string name, 
			string comment);

		/// <summary>
		/// Gets the contact us categories.
		/// </summary>
		/// <returns>The contact us categories.</returns>
		Promise<ICollection<ContactUsCategory>, Error> GetContactUsCategories ();

		/// <summary>
		/// Get faq content.
		/// </summary>
		/// <returns>The faq.</returns>
		Promise<Content, Error> GetFaq ();

		/// <summary>
		/// Gets the favorites.
		/// </summary>
		/// <returns>The favorites.</returns>
		/// <param name="likeableType">Likeable type.</param>
		Promise<PaginatedListCore, Error> GetFavorites (LikeableType likeableType);

		/// <summary>
		/// Gets the history.
		/// </summary>
		/// <returns>The history.</returns>
		Promise<PaginatedListCore, Error> GetHistory ();

		/// <summary>
		/// Gets the privacy policy.
		/// </summary>
		/// <returns>Get the privacy policy.</returns>
		Promise<Content, Error> GetPrivacyPolicy ();

		/// <summary>
		/// Gets the purchased songs.
		/// </summary>
		/// <returns>Get the purchased songs.</returns>
		Promise<PaginatedListCore, Error> KaraokeGetPurchasedSongs ();

		/// <summary>
		/// Resets the password.
		/// </summary>
		/// <returns>The password.</returns>
		/// <param name="email">Email.</param>
		Promise<CyrodorVoid, Error> ResetPassword (string email);

		/// <summary>
		/// Gets the terms and conditions.
		/// </summary>
		/// <returns>Terms and conditions content.</returns>
		Promise<Content, Error> GetTermsAndConditions ();

		/// <summary>
		/// Gets the user preference center URI.
		/// </summary>
		/// <returns>The user preference center URI.</returns>
		/// <param name="backUrl">Back URL.</param>
		Promise<UserPreferenceCenterData, Error> GetUserPreferenceCenterUri (string backUrl);
	}
}
