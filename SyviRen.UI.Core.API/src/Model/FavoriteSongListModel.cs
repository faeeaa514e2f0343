/*
 * Keeps a paginated list of favorite songs in step with the favorite manager: OnCreate subscribes
 * to FavoriteChanged and Dispose unsubscribes. An unlike removes the song locally without a
 * request. Any other change, and Retry, fetch the full favorites list again. Every update is
 * posted to the UI thread, and the model holds one favorites request at a time.
 */
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.API;
using SyviRen.Core.Implementation;
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.Core.API.Model;
using SyviRen.Core.API.MarketingCloud;
using SyviRen.UI.Core.API.Manager;
using Cyrodor.UI.Core.API.Logging;

namespace SyviRen.UI.Core.API.Model
{
    public class FavoriteSongListModel : PaginatedSongListModel
    {
        private readonly IFavoriteManager favoriteManager;
        /// <summary>
        /// Latest favorites request, replaced on each fetch.
        /// </summary>
        private Promise<PaginatedListCore, Error> favoritePromise;

        public FavoriteSongListModel(IUIThreadQueue uiThread, IRemoteQuery remoteQuery, IAccount account, IFavoriteManager favoriteManager) : base(uiThread, remoteQuery, account)
        {
            this.favoriteManager = InstanceHolder.Hold(favoriteManager);
        }

        public override void OnCreate()
        {
            base.OnCreate();
            favoriteManager.FavoriteChanged += FavoriteManagerOnFavoriteChanged;
        }

        public override void Retry()
        {
            base.Retry();
            GetFavorites();
        }

        /// <summary>
        /// Supplies no request promise to the base class; this model fetches favorites in
        /// GetFavorites.
        /// </summary>
        protected override Promise<PaginatedListCore, Error> CreateRequestPromise()
        {
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                favoriteManager.FavoriteChanged -= FavoriteManagerOnFavoriteChanged;
            }

            base.Dispose(disposing);
        }

        private void FavoriteManagerOnFavoriteChanged(object sender, FavoriteChangedEventArgs favoriteChangedEventArgs)
        {
            UIThread.Post(() =>
            {
                // An unlike only needs the item removed from the current page, so no network call
                // is made; if no list has loaded yet, both calls see null.
                if (favoriteChangedEventArgs.LikeStatus == LikeStatus.False)
                {
                    PaginatedList?.RemoveItem(favoriteChangedEventArgs.ID);
                    UpdateList(PaginatedList?.Items);
                }
                else
                {
                    GetFavorites();
                }
            });
        }

        private void GetFavorites()
        {
            UIThread.Post(() =>
            {
                // Any request still running is cancelled before the new one replaces it in the
                // field.
                favoritePromise?.Cancel();
                favoritePromise = null;
                favoritePromise = RemoteQuery.GetFavorites(LikeableType.Song);
                favoritePromise.OnThen += ParseItems;
                favoritePromise.OnOtherwise += SetErrorStatus;
                // A promise that has already resolved on return skips the Loading status.
                if (!favoritePromise.IsResolved())
                {
                    Status = LoadingStatus.Loading;
                }
            });
        }
    }
}
