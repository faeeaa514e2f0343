/*
 * Copies the section item id, link URL, image URL and label of a server hero banner into a
 * HeroBannerItem, unchanged.
 */
namespace Communication.Galaxie.Model.Parser
{
    using com.cyrodor.galaxie.api.proto;

    internal class HeroBannerParser
    {
        public HeroBannerItem Parse(GHeroBannerItem proto)
        {
            var model = new HeroBannerItem
            {
                SectionItemID = proto.section_item_id,
                UrlLink = proto.url_link,
                UrlImage = proto.url_image,
                Label = proto.label
            };

            return model;
        }
    }
}
