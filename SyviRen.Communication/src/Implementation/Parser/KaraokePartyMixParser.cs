/*
 * Builds a KaraokePartyMix from its proto: id and title, gradient, every karaoke song parsed in
 * order through KaraokeSongParser, and the home and header images chosen from the poster art.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Parser
{
	public class KaraokePartyMixParser
	{
		public virtual KaraokePartyMix Parse(GKaraokePartyMix partyMix)
		{
			KaraokePartyMix partyMixObj = new KaraokePartyMix();

			partyMixObj.ID = partyMix.id;
			partyMixObj.Name = partyMix.title;

			var gradientParser = new GradientParser();
			partyMixObj.Gradient = gradientParser.Parse(partyMix.gradient);

			KaraokeSongParser songParser = new KaraokeSongParser();
			foreach (GKaraoke song in partyMix.karaoke) {

				// The parser never assigns SongList, so the model must create it; songs are
				// appended in proto order.
				partyMixObj.SongList.Add(songParser.Parse(song));
			}
				
			// The square playlist card becomes HomeImage and the wallpaper becomes HeaderImage,
			// with the last match winning.
			foreach (GImage img in partyMix.poster_art) {
				switch (img.data_option) {
				case GDataOption.Enum.party_mix_playlist_card_square:
					partyMixObj.HomeImage = img.uri;
					break;
				case GDataOption.Enum.party_mix_posters_wallpaper:
					partyMixObj.HeaderImage = img.uri;
					break;
				default:
					break;
				}
			}

			return partyMixObj;
		}
	}
}
