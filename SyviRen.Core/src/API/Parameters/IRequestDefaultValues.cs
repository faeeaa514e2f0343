/*
 * Contract for the preset request values: five paginated list options (artists, karaoke artist
 * lists, karaoke lists, purchased songs, search) and two data-option lists (karaoke songs, song
 * lists).
 */
using System.Collections.Generic;

using Communication.Galaxie;
using Communication.Galaxie.Request.Parameters;

namespace SyviRen.Core.API.Parameters
{
	public interface IRequestDefaultValues
	{
		PaginatedListOption DefaultArtistPaginatedListOption { get; }

		PaginatedListOption DefaultKaraokeArtistGetListPaginatedListOption { get; }

		PaginatedListOption DefaultKaraokeGetListPaginatedListOption { get; }

		IList<DataOption> DefaultKaraokeSongOption { get; }

		PaginatedListOption DefaultPurchasedSongsPaginatedListOption { get; }

		PaginatedListOption DefaultSearchPaginatedListOption { get; }

		IList<DataOption> DefaultSongListDataOptions { get; }
	}
}
