/*
 * Converts a server karaoke song into a KaraokeSong model. Optional fields are copied only when
 * the server marked them specified, and the musical key is shortened to a compact display form.
 * PaginatedListParser, PaginatedListItemParser, SectionItemParser and KaraokePartyMixParser all
 * reuse this parser for songs.
 */
namespace Communication.Galaxie.Model.Parser
{
    using System.Text;
    using com.cyrodor.galaxie.api.proto;
    using Request;

    public class KaraokeSongParser
    {
        /// <summary>
        /// Word-to-symbol pairs used by ParseKey; "NA" marks an absent key, which is shown as "-".
        /// </summary>
        private const string FLAT = "Flat";
        private const string FLAT_SYMBOL = "b";
        private const string MINOR = "Minor";
        private const string MINOR_SYMBOL = "m";
        private const string SHARP = "Sharp";
        private const string SHARP_SYMBOL = "#";
        private const string UNDEFINED = "NA";
        private const string UNDEFINED_PITCH_DISPLAY_TEXT = "-";

        /// <summary>
        /// Genre uses a null-conditional access, so a song without a genre gets a null Genre
        /// instead of throwing.
        /// </summary>
        public virtual KaraokeSong Parse(GKaraoke karaokeSong)
        {
            var model = new KaraokeSong
                {
                    Name = karaokeSong.title,
                    ID = karaokeSong.id,
                    Type = SKItemType.KaraokeSong,
                    Key = ParseKey(karaokeSong.key),
                    Year = karaokeSong.release_year,
                    Genre = karaokeSong.karaoke_genre?.label,
                    Duration = karaokeSong.duration_ms
                };

            // Has-lead-vocals, asset access and like status keep model defaults unless the server
            // flagged them specified.
            if (karaokeSong.has_lead_vocalsSpecified)
            {
                model.HasLeadVocals = karaokeSong.has_lead_vocals;
            }

            if (karaokeSong.asset_accessSpecified)
            {
                model.AssetAccess = ProtobufUtil.ToKaraokeAssetAccess(karaokeSong.asset_access);
            }

            if (karaokeSong.like_statusSpecified)
            {
                model.LikeStatus = ProtobufUtil.ToGalaxieLikeStatus(karaokeSong.like_status);
            }

            // Only the small and medium landscape covers are taken; other data options are
            // ignored, and a repeated option keeps the last uri.
            foreach (GImage imageMedium in karaokeSong.cover)
            {
                switch (imageMedium.data_option)
                {
                    case GDataOption.Enum.MOBILE_LANDSCAPE_COVER_SMALL:
                        model.CoverSmall = imageMedium.uri;
                        break;
                    case GDataOption.Enum.MOBILE_LANDSCAPE_COVER_MEDIUM:
                        model.CoverMedium = imageMedium.uri;
                        break;
                }
            }

            // ArtistDisplay is set only when specified, so an absent value stays at the model
            // default.
            if (karaokeSong.artist_display_with_namesSpecified)
            {
                model.ArtistDisplay = karaokeSong.artist_display_with_names;
            }

            return model;
        }

        /// <summary>
        /// Builds the display key from the first character plus symbols. "C Sharp Minor" gives
        /// "C#m", "B Flat" gives "Bb", and null, empty or "NA" (even padded with spaces) gives "-".
        /// </summary>
        private string ParseKey(string key)
        {
            if (string.IsNullOrEmpty(key) || key.Trim().Equals(UNDEFINED))
            {
                return UNDEFINED_PITCH_DISPLAY_TEXT;
            }

            // The first character comes from the untrimmed string, so a leading space would become
            // the displayed note.
            var pitchDisplay = new StringBuilder(key[0].ToString());

            // Flat is tested before Sharp, so only one accidental symbol is ever appended. The
            // checks are case-sensitive, so "flat" adds nothing.
            if (key.Contains(FLAT))
                pitchDisplay.Append(FLAT_SYMBOL);
            else if (key.Contains(SHARP))
                pitchDisplay.Append(SHARP_SYMBOL);

            // The minor marker is checked independently, so it can follow either accidental.
            if (key.Contains(MINOR))
                pitchDisplay.Append(MINOR_SYMBOL);

            return pitchDisplay.ToString();
        }
    }
}
