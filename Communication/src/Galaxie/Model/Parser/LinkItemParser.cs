/*
 * Copies the section item id, link URL, image URL and label of a server link item into a LinkItem,
 * unchanged.
 */
namespace Communication.Galaxie.Model.Parser
{
    using com.cyrodor.galaxie.api.proto;

    internal class LinkItemParser
    {
        public LinkItem Parse(GLinkItem proto)
        {
            var model = new LinkItem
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
