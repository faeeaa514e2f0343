/*
 * Data for one hero banner entry: a label, a section item id, an image URL and a link URL, all
 * plain strings; SectionItem holds one in HeroBanner.
 */
namespace Communication.Galaxie.Model
{
    public class HeroBannerItem : DataModel
    {
        public string Label
        {
            get;
            set;
        }

        public string SectionItemID
        {
            get;
            set;
        }

        public string UrlImage
        {
            get;
            set;
        }

        public string UrlLink
        {
            get;
            set;
        }
    }
}
