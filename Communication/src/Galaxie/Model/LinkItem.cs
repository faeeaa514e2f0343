/*
 * Same four string fields as HeroBannerItem, for a link entry; SectionItem holds one in LinkItem
 * and compares it by reference.
 */
namespace Communication.Galaxie.Model
{
    public class LinkItem : DataModel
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
