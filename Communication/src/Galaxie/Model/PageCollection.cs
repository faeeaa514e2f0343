/*
 * A labelled page made of sections; SectionList starts as an empty list, but its public setter
 * lets callers replace it.
 */
using System.Collections.Generic;


namespace Communication.Galaxie.Model
{
    public class PageCollection : DataModel
    {
        public PageCollection()
        {
            SectionList = new List<Section>();
        }

        public string Label
        {
            get;
            set;
        }

        public IList<Section> SectionList
        {
            get;
            set;
        }
    }
}
