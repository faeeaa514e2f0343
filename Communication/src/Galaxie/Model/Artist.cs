/*
 * Holds an artist's details as filled by the Artist parser from a GArtist message. Picture stays
 * null when that message had no picture, and LikeStatus is Unsetted when none was sent.
 */
namespace Communication.Galaxie.Model
{
    public class Artist : DataModel
    {
        public string Biography
        {
            get;
            set;
        }

        public string Id
        {
            get;
            set;
        }

        public bool InfoNotAvailable
        {
            get;
            set;
        }

        public int KaraokeSongCount
        {
            get;
            set;
        }

        public LikeStatus LikeStatus
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string NameHighlightCoordinates
        {
            get;
            set;
        }

        public Image Picture
        {
            get;
            set;
        }
    }
}
