/*
 * Artist data model with id, name, biography, picture, like status, karaoke song count and name
 * highlight coordinates.
 */
using SyviRen.Communication.API.PhoenixLogs;

namespace SyviRen.Communication.API.Model
{
	public class Artist : DataModel
	{
		public string Biography { get; set;}
		public string Id { get; set; }
		public bool InfoNotAvailable { get; set; }
		public int KaraokeSongCount { get; set; }
		public LikeStatus LikeStatus { get; set; }
		public string Name { get; set; }
		public string NameHighlightCoordinates { get; set; }
		public Image Picture { get; set; }
	}
}
