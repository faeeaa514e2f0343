/*
 * History entry model: a start time settable only inside the assembly, a tune event detail id, and
 * an internal event type that the paginated list item parser switches on to pick the payload.
 */
using System;

namespace SyviRen.Communication.API.Model
{
	public class HistoryItem : DataModel
	{
		#region Properties

		public virtual DateTime StartTime { get; internal set; }

		public virtual string TuneEventDetailId { get; set; }

		internal EventType Type { get; set; }

		internal enum EventType
		{
			PlayTrack,
			TuneArtist,
			TuneChannel,
			TuneVibeChannel,
			TuneTrack,
			TuneAlbum,
			PlayVideo,
			TuneVideoPlaylist,
			TuneUserVideoPlaylist,
			TuneFavoriteVideos,
			PlayConcert,
			PlayKaraoke
		}

		#endregion


	}
}
