/*
 * Converts a karaoke filtered-list description into a client model: the title becomes Name, the
 * song count is copied only when specified, and the gradient is delegated to GradientParser.
 */
namespace Communication.Galaxie.Model.Parser
{
    using com.cyrodor.galaxie.api.proto;

    public class KaraokeFilteredListInfoParser
    {
        public virtual KaraokeFilteredListInfo Parse(GKaraokeFilteredListInfo filteredListInfo)
        {
            var model = new KaraokeFilteredListInfo
                {
                    Name = filteredListInfo.title
                };

            // An unspecified count leaves SongCount at its default rather than reading the proto's
            // unset value.
            if (filteredListInfo.song_countSpecified)
            {
                model.SongCount = filteredListInfo.song_count;
            }

            GradientParser gradientParser = new GradientParser();

            model.Gradient = gradientParser.Parse(filteredListInfo.gradient);

            // Home and header images are chosen by data option from the icon list. Other options
            // are skipped, and a later duplicate overwrites an earlier one.
            foreach (GImage image in filteredListInfo.icon)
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
