/*
 * Holds settable data for one artist entry exposed as an ISKListItem, with no logic; unlike
 * KaraokeBaseSongList it neither extends DataModel nor keeps a song count.
 */
namespace Communication.Galaxie.Model
{
    /// <summary>
    /// An artist list entry shown in filtered lists, grouped by StartLetter.
    /// </summary>
    public class KaraokeArtistFilteredList : ISKListItem
    {
        public Cyrodor.UI.Core.API.Graphic.GradientInfo Gradient
        {
            get;
            set;
        }

        public string HeaderImage
        {
            get;
            set;
        }

        public string HomeImage
        {
            get;
            set;
        }

        public string ID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing ties this to Name's first letter; any value the caller sets is kept.
        /// </summary>
        public string StartLetter
        {
            get;
            set;
        }

        public SKItemType Type
        {
            get;
            set;
        }

    }
}
