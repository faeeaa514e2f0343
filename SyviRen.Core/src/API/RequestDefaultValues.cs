/*
 * Builds one fixed set of paging and data-option presets and hands them out by reference. Field
 * initializers set the sort order, the sort criteria and a page size of 25, and the constructor
 * then attaches the data-option lists, so the presets are complete only after construction. Every
 * getter returns the same stored object, so a change made through any of them is seen by all later
 * callers of this instance.
 */
using System;
using System.Collections.Generic;

using Communication.Galaxie;
using PaginatedListOption = Communication.Galaxie.Request.Parameters.PaginatedListOption;
using SyviRen.Core.API.Parameters;

namespace SyviRen.Core.API
{
	/* This class defines the default parameters used
	 * with the service client call.
	 */

	public class RequestDefaultValues : IRequestDefaultValues,
		IDisposable
	{
		/// <summary>
		/// This one list instance is shared by the karaoke-list, artist and purchased-songs options
		/// and is also returned by DefaultKaraokeSongOption, so editing it changes all four.
		/// </summary>
		private readonly List<DataOption> dataOptionDefaultKaraokeSong = new List<DataOption>
		{
			DataOption.Album,
			DataOption.Artist,
			DataOption.SongNameKey
		};
		/// <summary>
		/// Used only by the search option; it adds Genre to the karaoke-song set.
		/// </summary>
		private readonly List<DataOption> dataOptionDefaultSearch = new List<DataOption>
		{
			DataOption.Album,
			DataOption.Artist,
			DataOption.Genre,
			DataOption.SongNameKey
		};
		/// <summary>
		/// Exposed only through DefaultSongListDataOptions; no paginated option here refers to it.
		/// </summary>
		private readonly List<DataOption> dataOptionSongList = new List<DataOption>
		{
			DataOption.Album,
			DataOption.Artist,
			DataOption.LicenseStatus,
			DataOption.Price,
			DataOption.LicenseRestriction,
			DataOption.Provider,
			DataOption.SongNameKey
		};
		private readonly PaginatedListOption defaultArtistPaginatedListOption = new PaginatedListOption
		{
			MaxItem = 0,
			PageSize = 25,
			SortOrder = Karaoke.Communication.API.SortOrder.Ascending,
			SortCriteria = Karaoke.Communication.API.SortCriteria.ArtistName
		};
		/// <summary>
		/// This is the only option whose data options are set in its initializer, as a one-element
		/// Genre array that the constructor leaves alone.
		/// </summary>
		private readonly PaginatedListOption defaultKaraokeArtistGetListPaginatedListOption = new PaginatedListOption
		{
			MaxItem = 0,
			PageSize = 25,
			SortOrder = Karaoke.Communication.API.SortOrder.Descending,
			SortCriteria = Karaoke.Communication.API.SortCriteria.TitleSortKey,
			DataOption = new DataOption[1] { DataOption.Genre }
		};
		private readonly PaginatedListOption defaultKaraokeGetListPaginatedListOption = new PaginatedListOption
		{
			MaxItem = 0,
			PageSize = 25,
			SortOrder = Karaoke.Communication.API.SortOrder.Descending,
			SortCriteria = Karaoke.Communication.API.SortCriteria.TitleSortKey
		};
		private readonly PaginatedListOption defaultPurchasedSongsPaginatedListOption = new PaginatedListOption
		{
			MaxItem = 0,
			PageSize = 25,
			SortOrder = Karaoke.Communication.API.SortOrder.Descending,
			SortCriteria = Karaoke.Communication.API.SortCriteria.PurchaseTimestamp
		};
		private readonly PaginatedListOption defaultSearchPaginatedListOption = new PaginatedListOption
		{
			MaxItem = 0,
			PageSize = 25,
			SortOrder = Karaoke.Communication.API.SortOrder.Descending,
			SortCriteria = Karaoke.Communication.API.SortCriteria.SongNameKey
		};


		/// <summary>
		/// The other four options get their data-option lists here, not in their initializers;
		/// without this step they would carry no data options from this class.
		/// </summary>
		public RequestDefaultValues()
		{
			defaultKaraokeGetListPaginatedListOption.DataOption = dataOptionDefaultKaraokeSong;
			defaultSearchPaginatedListOption.DataOption = dataOptionDefaultSearch;

			defaultArtistPaginatedListOption.DataOption = dataOptionDefaultKaraokeSong;
			defaultPurchasedSongsPaginatedListOption.DataOption = dataOptionDefaultKaraokeSong;
		}



		public PaginatedListOption DefaultArtistPaginatedListOption
		{
			get
			{
				return defaultArtistPaginatedListOption;
			}
		}

		public PaginatedListOption DefaultKaraokeArtistGetListPaginatedListOption
		{
			get
			{
				return defaultKaraokeArtistGetListPaginatedListOption;
			}
		}

		public PaginatedListOption DefaultKaraokeGetListPaginatedListOption
		{
			get
			{
				return defaultKaraokeGetListPaginatedListOption;
			}
		}

		/// <summary>
		/// Returns the live list, not a copy, which is the same object held by the karaoke-list,
		/// artist and purchased-songs options.
		/// </summary>
		public IList<DataOption> DefaultKaraokeSongOption
		{
			get
			{
				return this.dataOptionDefaultKaraokeSong;
			}
		}

		public PaginatedListOption DefaultPurchasedSongsPaginatedListOption
		{
			get
			{
				return defaultPurchasedSongsPaginatedListOption;
			}

		}

		public PaginatedListOption DefaultSearchPaginatedListOption
		{
			get
			{
				return defaultSearchPaginatedListOption;
			}
		}

		public IList<DataOption> DefaultSongListDataOptions
		{
			get
			{
				return this.dataOptionSongList;
			}
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// The body is empty, so Dispose frees nothing; a subclass can override this to release its
		/// own resources.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
		}

	}
}
