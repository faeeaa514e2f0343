/*
 * Converts an artist filtered list from a karaoke home section into a KaraokeArtistFilteredList.
 * It copies the title, takes the genre and start-letter filters only when they are flagged
 * present, parses the gradient, and then picks the home and header image URIs from the icon list
 * by data option.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using static com.cyrodor.galaxie.api.proto.GKaraokeMobileHomeSection;

namespace SyviRen.Communication.Implementation.Parser
{
	public class KaraokeArtistFilteredListParser
	{
		public virtual KaraokeArtistFilteredList Parse(global::com.cyrodor.galaxie.api.proto.GKaraokeMobileHomeSection.ArtistFilteredList artistFilteredList)
		{
			
			var artistList = new KaraokeArtistFilteredList {
				Name = artistFilteredList.title,
			};

			if (artistFilteredList.karaoke_genre_id_filterSpecified) {
				artistList.ID = artistFilteredList.karaoke_genre_id_filter;
			}

			if (artistFilteredList.karaoke_start_letter_id_filterSpecified) {
				artistList.StartLetter = artistFilteredList.karaoke_start_letter_id_filter;
			}

			var gradientParser = new GradientParser();
			artistList.Gradient = gradientParser.Parse(artistFilteredList.gradient);

			
			// A later icon with the same data option overwrites an earlier one, and icons with
			// other options are ignored; if no icon matches, that image stays unset.
			foreach (GImage img in artistFilteredList.icon_list) {
				switch (img.data_option) {
				case GDataOption.Enum.karaoke_filtered_list_info_home:
					artistList.HomeImage = img.uri;
					break;
				case GDataOption.Enum.karaoke_filtered_list_info_header:
					artistList.HeaderImage = img.uri;
					break;
				default:
					break;
				}
			}

			return artistList;
		}
	}
}
