/*
 * Shows the account's favorite karaoke songs as a paginated list and keeps it current. The list is
 * filled by GetFavorites, which calls RemoteQuery.GetFavorites and feeds the result to ParseItems
 * or SetErrorStatus. OnCreate subscribes to the favorite manager's FavoriteChanged event and
 * Dispose unsubscribes. When a song is unliked, it is removed from the list locally. Any other
 * favorite change reloads the whole list, and Retry reloads it as well.
 */
namespace SyviRen.Core.Model
{
    using Communication.Galaxie;
    using Communication.Galaxie.Model;
    using SyviRen.Core.Accounts;
    using Cyrodor.UI.Core.API.Utils;
    using Cyrodor.UI.Core.API.Threading;
    using SyviRen.UI.Core.API.Model;

    /// <summary>
    /// Model for the favorite song list screen
    /// </summary>
    public class FavoriteSongListModel : PaginatedSongListModel
    {
        private readonly IFavoriteManager favoriteManager;
        /// <summary>
        /// Only the latest favorites request is kept; GetFavorites cancels the previous one before
        /// starting a new one.
        /// </summary>
        private Promise<PaginatedListCore, Error> favoritePromise;

        /// <summary>
        /// Initializes a new instance of the favorite song list model
        /// </summary>
        /// <param name="uiThread">UI thread</param>
        /// <param name="remoteQuery">Remote query for communication api</param>
        /// <param name="account">current account</param>
        /// <param name="favoriteManager">Manager for favorites (add and remove songs from favorites)</param>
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
                // An unlike is applied locally by ID with no network call; any other like status
                // refetches the full list.
                if (favoriteChangedEventArgs.LikeStatus == LikeStatus.Unsetted)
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
                // Canceling the earlier request keeps an older response from reaching ParseItems
                // after a newer one.
                favoritePromise?.Cancel();
                favoritePromise = null;
                favoritePromise = RemoteQuery.GetFavorites(LikeableType.KaraokeSong);
                favoritePromise.OnThen += ParseItems;
                favoritePromise.OnOtherwise += SetErrorStatus;
                // Loading is set only when the request has not resolved yet, so an already
                // finished request does not flag the list as loading.
                if (!favoritePromise.IsResolved())
                {
                    Status = LoadingStatus.Loading;
                }
            });
        }
    }
}
