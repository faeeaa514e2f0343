/*
 * Converts a server party mix into a KaraokePartyMix carrying id, title, gradient, every contained
 * song and two poster images. Songs go through KaraokeSongParser and the gradient through
 * GradientParser.
 */
namespace Communication.Galaxie.Model.Parser
{
    using com.cyrodor.galaxie.api.proto;

    public class KaraokePartyMixParser
    {
        public virtual KaraokePartyMix Parse(GKaraokePartyMix partyMix)
        {
            var model = new KaraokePartyMix
                {
                    ID = partyMix.id,
                    Name = partyMix.title
                };

            GradientParser gradientParser = new GradientParser();
            KaraokeSongParser karaokeSongParser = new KaraokeSongParser();

            model.Gradient = gradientParser.Parse(partyMix.gradient);

            // Songs are appended in server order to the model's SongList; an empty karaoke list
            // leaves it empty.
            foreach (GKaraoke karaokeSong in partyMix.karaoke)
            {
                model.SongList.Add(karaokeSongParser.Parse(karaokeSong));
            }

            // Only the brand-home and player-art data options are taken from the poster art; other
            // options are ignored, and the last duplicate wins.
            foreach (GImage image in partyMix.poster_art)
            {
                switch (image.data_option)
                {
                    case GDataOption.Enum.MOBILE_TABLET_LANDSCAPE_BRAND_HOME:
                        model.HomeImage = image.uri;
                        break;
                    case GDataOption.Enum.MOBILE_TABLET_LANDSCAPE_PLAYER_ART:
                        model.HeaderImage = image.uri;
                        break;
                }
            }

            return model;
        }
    }
}
