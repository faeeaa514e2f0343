/*
 * Play log record for a karaoke song: its id, duration and played amount as integers, the start
 * time, both the requested and the actual mix type and theme, and the asset access.
 */
using System;

namespace SyviRen.Communication.API.Parameters
{
	public class LogPlayItem
	{
		public int DurationPlayed { get; set; }

		public string SongId { get; set; }

		public int SongDuration { get; set; }

		public DateTime StartTime { get; set; }

		public KaraokeMixType MixType { get; set; }

		public KaraokeMixType MixTypeRequested { get; set; }

		public KaraokeThemeType Theme { get; set; }

		public KaraokeThemeType ThemeRequested { get; set; }

		public KaraokeAssetAccess KaraokeAssetAccess { get; set; }
	}
}
