/*
 * Supplies preset PaginatedListOption values and DataOption lists for particular queries, matching
 * the parameters of IQueries methods.
 */
using System.Collections.Generic;

namespace Communication.Galaxie.Request.Parameters
{
	public interface IRequestDefaultValues
	{
		PaginatedListOption CreateArtistPaginatedListOption { get; }
		PaginatedListOption DefaultKaraokeArtistGetListPaginatedListOption { get; }
		IList<DataOption> DefaultKaraokeSongOption { get; }
		PaginatedListOption DefaultPurchasedSongsPaginatedListOption { get; }
		PaginatedListOption DefaultSearchPaginatedListOption { get; }
		IList<DataOption> DefaultSongListDataOptions { get; }
	}
}
