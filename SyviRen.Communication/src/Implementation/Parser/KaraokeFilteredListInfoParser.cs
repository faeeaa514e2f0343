/*
 * Converts a karaoke filtered-list info message into a KaraokeFilteredListInfo, taking the title,
 * the song count only when flagged present, the parsed gradient, and the home and header icon
 * URIs.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Parser
{
	public class KaraokeFilteredListInfoParser
	{
		public virtual KaraokeFilteredListInfo Parse(GKaraokeFilteredListInfo filteredListInfo)
		{
			var filter = new KaraokeFilteredListInfo {
				Name = filteredListInfo.title,
			};

			if (filteredListInfo.song_countSpecified) {
				filter.SongCount = filteredListInfo.song_count;
			}

			var gradientParser = new GradientParser();
			filter.Gradient = gradientParser.Parse(filteredListInfo.gradient);

			
			// Only the two filtered-list info options are used, and when several icons share one,
			// the last one wins.
			foreach (GImage img in filteredListInfo.icon) {
				switch (img.data_option) {
				case GDataOption.Enum.karaoke_filtered_list_info_home:
					filter.HomeImage = img.uri;
					break;
				case GDataOption.Enum.karaoke_filtered_list_info_header:
					filter.HeaderImage = img.uri;
					break;
				default:
					break;
				}
			}

			return filter;
		}
	}
}
