/*
 * Converts a proto karaoke song into the model KaraokeSong. Plain fields such as title, id, year,
 * genre label and duration are copied directly, and the key is turned into short musical notation
 * by ParseKey. Optional fields are set only when flagged present, and the small and medium covers
 * are picked from the cover list by data option.
 */
using System;
using System.Text;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.Implementation.Request;

namespace SyviRen.Communication.Implementation.Parser
{
	public class KaraokeSongParser
	{
		private const string FLAT = "Flat";
		private const string FLAT_SYMBOL = "b";
		private const string MINOR = "Minor";
		private const string MINOR_SYMBOL = "m";
		private const string SHARP = "Sharp";
		private const string SHARP_SYMBOL = "#";
		private const string UNDEFINED = "NA";
		private const string UNDEFINED_PITCH_DISPLAY_TEXT = "-";

		public virtual API.Model.KaraokeSong Parse(GKaraoke karaokeSong)
		{
			var song = new API.Model.KaraokeSong {
				Name = karaokeSong.title,
				ID = karaokeSong.id,
				Type = API.SKItemType.KaraokeSong,
				Key = ParseKey(karaokeSong.key),
				Year = karaokeSong.release_year,
				Genre = karaokeSong.karaoke_genre.label,
				Duration = karaokeSong.duration_ms
			};

			if (karaokeSong.has_lead_vocalsSpecified) {
				song.HasLeadVocals = karaokeSong.has_lead_vocals;
			}

			if (karaokeSong.asset_accessSpecified) {
				song.AssetAccess = karaokeSong.asset_access.ToKaraokeAssetAccess();
			}

			if (karaokeSong.like_statusSpecified) {
				song.LikeStatus = karaokeSong.like_status.ToGalaxieLikeStatus();
			}
				
			foreach (GImage img in karaokeSong.cover) {
				switch (img.data_option) {
				case GDataOption.Enum.id3_cover_small:
					song.CoverSmall = img.uri;
					break;
				case GDataOption.Enum.id3_cover_medium:
					song.CoverMedium = img.uri;
					break;
				default:
					break;
				}
			}

			if (karaokeSong.artist_display_with_namesSpecified) {
				song.ArtistDisplay = karaokeSong.artist_display_with_names;
			}

			return song;
		}

		/// <summary>
		/// Keeps the first character as the note letter, then appends b for Flat or # for Sharp
		/// (Flat is checked first) and m for Minor. For example, "A Flat Minor" gives "Abm", "C
		/// Major" gives "C", and null, empty or "NA" gives "-".
		/// </summary>
		private string ParseKey(string key)
		{
			if (String.IsNullOrEmpty(key) || key.Trim().Equals(UNDEFINED)) {
				return UNDEFINED_PITCH_DISPLAY_TEXT;
			}

			var parsedKey = new StringBuilder(key[0].ToString());
			if (key.Contains(FLAT)) {
				parsedKey.Append(FLAT_SYMBOL);
			} else if (key.Contains(SHARP)) {
				parsedKey.Append(SHARP_SYMBOL);
			}

			if (key.Contains(MINOR)) {
				parsedKey.Append(MINOR_SYMBOL);
			}

			return parsedKey.ToString();
		}
	}
}
