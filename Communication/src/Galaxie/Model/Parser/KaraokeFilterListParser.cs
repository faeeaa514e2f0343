/*
 * Packs the era, genre and language value lists from the filter response into a KaraokeFilterList
 * without further processing.
 */
namespace Communication.Galaxie.Model.Parser
{
    using com.cyrodor.galaxie.api.proto;

    public class KaraokeFilterListParser
    {
        public virtual KaraokeFilterList Parse(KaraokeGetFilterListValuesResponse filterListValues)
        {
            var model = new KaraokeFilterList
                {
                    EraList = filterListValues.karaoke_era,
                    GenreList = filterListValues.karaoke_genre,
                    LanguageList = filterListValues.karaoke_language
                };

            return model;
        }
    }
}
