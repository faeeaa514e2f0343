/*
 * Holds one karaoke song's details as an ISKItem and can hand out a shallow copy of itself.
 */
using System;

namespace Communication.Galaxie.Model
{
    public class KaraokeSong : DataModel, ISKItem
    {
        public string ArtistDisplay
        {
            get;
            set;
        }

        public KaraokeAssetAccess AssetAccess
        {
            get;
            set;
        }

        public string CoverMedium
        {
            get;
            set;
        }

        public string CoverSmall
        {
            get;
            set;
        }

        public long Duration
        {
            get;
            set;
        }

        public string Genre
        {
            get;
            set;
        }

        public bool HasLeadVocals
        {
            get;
            set;
        }

        public string ID
        {
            get;
            set;
        }

        public string Key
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

        public SKItemType Type
        {
            get;
            set;
        }

        public string Year
        {
            get;
            set;
        }

        /// <summary>
        /// MemberwiseClone copies every field, including SessionId from DataModel. Setting a
        /// property on the copy leaves the original unchanged, but reference-type fields point at
        /// the same objects in both, so changes made inside such an object show through either one.
        /// </summary>
        public KaraokeSong GetShallowCopy()
        {
            return (KaraokeSong)MemberwiseClone();
        }
    }
}
