/*
 * Adapts the shared browse model to artist lists: the request promise fetches paginated artists,
 * each page item's data becomes an artist, each artist is wrapped in an artist cell, and cells are
 * matched by artist id. Header info is requested separately.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Communication.Galaxie.Model;
using SyviRen.Core.Accounts;
using SyviRen.Core.Model.CellModel;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.List.Model;

namespace SyviRen.Core.Model {
	public class ArtistListModel : BrowseModel {
		public ArtistListModel( IUIThreadQueue uiThread, IRemoteQuery remoteQuery, IAccount account )
			: base( uiThread, remoteQuery, account ) {
		}

		#region Overrides

		/// <summary>
		/// Cells of another type are kept or dropped as the caller's flag says; an artist cell
		/// matches only data that is an artist with the same id, so null or non-artist data never
		/// matches.
		/// </summary>
		protected override bool CellModelDataIsTheSameAsData( object data, IListItemData cellModel, bool keepIfNotSameCellModelType ) {
			var artist = data as Artist;
			var artistCell = cellModel as ArtistCellModel;

			if( artistCell == null ) {
				return keepIfNotSameCellModelType;
			}

			return ( ( artist != null ) && ( artist.Id == artistCell.Id ) );
		}

		protected override IListItemData CreateCellModel( System.Object responseItem ) {
			// The direct cast throws if the item is not an artist, as does the cast in
			// GetResponseList.
			var artist = ( Artist )responseItem;
			var cell = new ArtistCellModel {
				ItemType = ItemType.Artist,
				Artist = artist
			};

			return cell;
		}

		protected override Promise< PaginatedListCore, Error > CreateRequestPromise() {
			return this.RemoteQuery.KaraokeArtistGetList( this.GenreFilter, this.SortCriteria );
		}

		protected override IList GetResponseList( IImmutableList< PaginatedListItem > responsePaginatedList ) {
			return ( from pli in responsePaginatedList select( Artist )pli.Data ).ToList();
		}

		protected override void LoadHeaderInfo() {
			Promise< KaraokeFilteredListInfo, Error > promise = RemoteQuery.KaraokeGetFilteredListInfoById( null, GenreFilter, LanguageFilter, EraFilter );

			// On success the header info replaces SKListItem; on failure SetErrorStatus receives
			// the error.
			promise.OnThen += ( KaraokeFilteredListInfo info ) => {
				this.SKListItem = info;
			};
			promise.OnOtherwise += SetErrorStatus;
		}
		#endregion
	}
}
