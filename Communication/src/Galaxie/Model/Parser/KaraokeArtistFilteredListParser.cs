/*
 * Converts a karaoke home-section artist filtered list into a client model. Optional filter ids
 * are copied only when the server marked them specified, the gradient goes through GradientParser,
 * and two icon variants are picked out by data option.
 */
namespace Communication.Galaxie.Model.Parser
{
    using com.cyrodor.galaxie.api.proto;

    public class KaraokeArtistFilteredListParser
    {
        public virtual KaraokeArtistFilteredList Parse(GKaraokeMobileHomeSection.ArtistFilteredList artistFilteredList)
        {
            var model = new KaraokeArtistFilteredList
                {
                    Name = artistFilteredList.title,
                };

            // ID is filled from the genre filter; when that field is unspecified, ID keeps the
            // model's default.
            if (artistFilteredList.karaoke_genre_id_filterSpecified)
            {
                model.ID = artistFilteredList.karaoke_genre_id_filter;
            }

            // StartLetter likewise stays at its default unless the start-letter filter was sent.
            if (artistFilteredList.karaoke_start_letter_id_filterSpecified)
            {
                model.StartLetter = artistFilteredList.karaoke_start_letter_id_filter;
            }

            GradientParser gradientParser = new GradientParser();

            model.Gradient = gradientParser.Parse(artistFilteredList.gradient);

            // Only the two artist-icon data options are used; other images are ignored, and if an
            // option repeats, the last matching image wins.
            foreach (GImage image in artistFilteredList.icon_list)
            {
                switch (image.data_option)
                {
                    case GDataOption.Enum.MOBILE_LANDSCAPE_ARTIST_ICON:
                        model.HomeImage = image.uri;
                        break;
                    case GDataOption.Enum.MOBILE_LANDSCAPE_PLAYER_ARTIST_ICON:
                        model.HeaderImage = image.uri;
                        break;
                }
            }

            return model;
        }
    }
}
