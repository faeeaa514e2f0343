/*
 * Record of one karaoke play: the song ID, its duration and the time played, the start time, asset
 * access, and the mix type and theme both requested and used.
 */
using System;

namespace Communication.Galaxie.Request.Parameters
{
	public class LogPlayItem
	{
		public int DurationPlayed { get; set; }

		public KaraokeAssetAccess KaraokeAssetAccess { get; set; }

		public KaraokeMixType MixType { get; set; }

		public KaraokeMixType MixTypeRequested { get; set; }

		public int SongDuration { get; set; }

		public string SongId { get; set; }

		public DateTime StartTime { get; set; }

		public KaraokeThemeType Theme { get; set; }

		public KaraokeThemeType ThemeRequested { get; set; }
	}
}
