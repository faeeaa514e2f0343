using System;
using Communication.Galaxie;

namespace SyviRen.Core
{
	/// <summary>
	/// Favorite manager.
	/// </summary>
	public interface IFavoriteManager
	{
		/// <summary>
		/// Sets the favorite.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="id">Identifier.</param>
		/// <param name="likeStatus">Like status.</param>
		void SetFavorite (LikeableType type, string id, LikeStatus likeStatus);

		/// <summary>
		/// Occurs when favorite changed.
		/// </summary>
		event EventHandler<FavoriteChangedEventArgs> FavoriteChanged;
	}
}
