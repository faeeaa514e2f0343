/*
 * Event data carrying an ID and a LikeStatus, both set by the constructor and read-only
 * afterwards.
 */
using System;

using Communication.Galaxie;

using SyviRen.Core.Model;

namespace SyviRen.Core
{
	public class FavoriteChangedEventArgs : EventArgs
	{
		public FavoriteChangedEventArgs(string id, LikeStatus likeStatus)
		{
			ID = id;
			LikeStatus = likeStatus;
		}

		public string ID { get; }

		public LikeStatus LikeStatus { get; }
	}
}
