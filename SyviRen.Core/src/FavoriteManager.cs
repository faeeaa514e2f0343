/*
 * Sets a like status through the query layer, then raises FavoriteChanged with the id and new
 * status. The add accessor skips a handler already in the invocation list, so the same handler is
 * not added twice. Dispose drops every subscriber by resetting the delegate to an empty one.
 */
using System;
using System.Linq;
using Communication.Galaxie;

namespace SyviRen.Core
{
    public class FavoriteManager : IFavoriteManager, IDisposable
    {
        private readonly IQueries queries;

        public FavoriteManager(IQueries queries)
        {
            this.queries = queries ?? throw new ArgumentNullException(nameof(queries));
        }

        public event EventHandler<FavoriteChangedEventArgs> FavoriteChanged
        {
            add
            {
                if (!onFavoriteChanged.GetInvocationList().Contains(value))
                {
                    onFavoriteChanged += value;
                }
            }
            remove
            {
                onFavoriteChanged -= value;
            }
        }
        /// <summary>
        /// Starts as an empty delegate, so the add accessor always has an invocation list to
        /// search.
        /// </summary>
        private EventHandler<FavoriteChangedEventArgs> onFavoriteChanged = delegate { };

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void OnFavoriteChanged(FavoriteChangedEventArgs args)
        {
            onFavoriteChanged?.Invoke(this, args);
        }

        public void SetFavorite(LikeableType type, string id, LikeStatus likeStatus)
        {
            // The status is stored before listeners are notified.
            queries.SetLikeStatus(type, id, likeStatus);

            var args = new FavoriteChangedEventArgs(id, likeStatus);
            OnFavoriteChanged(args);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                onFavoriteChanged = delegate { };
            }
        }
    }
}
