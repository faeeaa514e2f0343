/*
 * Browses the karaoke songs of one artist, identified by ArtistID, through the BrowseModel base.
 * Only the request creation is specific to this model, and header loading is left empty, so no
 * header info is fetched.
 */
using SyviRen.Core.API;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Model
{
    //------------------------------------------------------------------------------------------------
    public class ArtistSongModel : BrowseModel
    {
        //------------------------------------------------------------------------------------------------
        public ArtistSongModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery, IAccount account)
            : base(uiThread, remoteQuery, account)
        {
        }

        //------------------------------------------------------------------------------------------------
        protected override void LoadHeaderInfo()
        {
        }
        
        //------------------------------------------------------------------------------------------------
        protected override Promise<SyviRen.Core.API.Model.PaginatedListCore, Communication.Galaxie.Model.Error> CreateRequestPromise()
        {
            // Unlike the artist list, this request applies the genre, language and era filters as
            // well as the sort criteria.
            return RemoteQuery.GetArtistKaraokeSongs(ArtistID, GenreFilter, LanguageFilter, EraFilter, SortCriteria);
        }
    }
}
