/*
 * Browse model for one artist's karaoke songs: the request passes the artist id with the genre,
 * language and era filters and the sort criteria, and no header info is loaded.
 */
using Communication.Galaxie.Model;
using SyviRen.Core.Accounts;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Model {
	public class ArtistSongModel : BrowseModel {
		public ArtistSongModel( IUIThreadQueue uiThread, IRemoteQuery remoteQuery, IAccount account ) : base( uiThread, remoteQuery, account ) {
		}

		#region Overrides

		protected override void LoadHeaderInfo() {
		}

		protected override Promise< PaginatedListCore, Error > CreateRequestPromise() {
			return this.RemoteQuery.GetArtistKaraokeSongs( this.ArtistID, GenreFilter, this.LanguageFilter, this.EraFilter, this.SortCriteria );
		}
		#endregion
	}
}
