using System.Collections.Generic;
using com.cyrodor.galaxie.api.proto;

namespace Communication.Galaxie.Model
{
    /// <summary>
    /// Galaxie karaoke filter list model.
    /// </summary>
    public class KaraokeFilterList: DataModel
    {
        #region Fields

        /// <summary>
        /// Gets or sets the era list.
        /// </summary>
        /// <value>The era list.</value>
        public List<com.cyrodor.galaxie.api.proto.GKaraokeEra> EraList
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the genre list.
        /// </summary>
        /// <value>The genre list.</value>
        public List<com.cyrodor.galaxie.api.proto.GKaraokeGenre> GenreList
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the language list.
        /// </summary>
        /// <value>The language list.</value>
        public List<com.cyrodor.galaxie.api.proto.GKaraokeLanguage> LanguageList
        {
            get;
            set;
        }

        #endregion Properties
    }
}
