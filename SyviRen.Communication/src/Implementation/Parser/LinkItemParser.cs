/*
 * Maps a proto link item field by field into a LinkItem: section item id, link URL, image URL and
 * label.
 */
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Parser
{
	internal class LinkItemParser
	{
		public LinkItem Parse(GLinkItem proto)
		{
			return new LinkItem {
				SectionItemID = proto.section_item_id,
				UrlLink = proto.url_link,
				UrlImage = proto.url_image,
				Label = proto.label
			};
		}
	}
}
