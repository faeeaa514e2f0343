/*
 * Holds one item of a section, which may carry a hero banner, link item or karaoke song. Equality
 * and hashing cover those three parts plus ItemType and leave Type out.
 */
using System;

namespace Communication.Galaxie.Model
{
    public class SectionItem : DataModel
    {
        public HeroBannerItem HeroBanner
        {
            get;
            set;
        }

        public string ItemType
        {
            get;
            set;
        }

        public SKItemType Type
        {
            get;
            set;
        }

        public KaraokeSong KaraokeSong
        {
            get;
            set;
        }

        public LinkItem LinkItem
        {
            get;
            set;
        }

        /// <summary>
        /// Two items are equal when their ItemType strings match and HeroBanner, LinkItem and
        /// KaraokeSong are the same objects or are both null, since those classes define no == of
        /// their own.
        /// </summary>
        public override bool Equals(object obj)
        {
            SectionItem anOther = obj as SectionItem;

            if (anOther != null)
            {
                if (HeroBanner == anOther.HeroBanner
                    && ItemType == anOther.ItemType
                    && LinkItem == anOther.LinkItem
                    && KaraokeSong == anOther.KaraokeSong)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Mixes the same four parts by multiplying by 397 and XOR-ing, with null counting as 0, so
        /// items equal under Equals get equal hashes; with only ItemType set to hash h, the result
        /// is h × 397 × 397.
        /// </summary>
        public override int GetHashCode()
        {
            int _hash = HeroBanner != null ? HeroBanner.GetHashCode() : 0;
            _hash = (_hash * 397) ^ (ItemType != null ? ItemType.GetHashCode() : 0);
            _hash = (_hash * 397) ^ (LinkItem != null ? LinkItem.GetHashCode() : 0);
            _hash = (_hash * 397) ^ (KaraokeSong != null ? KaraokeSong.GetHashCode() : 0);

            return _hash;
        }
    }
}
