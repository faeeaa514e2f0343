/*
 * Holds section items together with their Section and a truncation flag; the item list starts
 * empty, but its public setter allows replacement.
 */
using System.Collections.Generic;


namespace Communication.Galaxie.Model
{
    public class SectionItemList : DataModel
    {
        public SectionItemList()
        {
            SectionItems = new List<SectionItem>();
        }

        public bool ItemsTruncated
        {
            get;
            set;
        }

        public IList<SectionItem> SectionItems
        {
            get;
            set;
        }

        public Section Section
        {
            get;
            set;
        }
    }
}
