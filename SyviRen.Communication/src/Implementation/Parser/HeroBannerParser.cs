/*
 * Maps a proto hero banner message field by field into a HeroBannerItem, with no validation and no
 * defaults.
 */
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Parser
{
	internal class HeroBannerParser
	{
		public HeroBannerItem Parse(GHeroBannerItem proto)
		{
			return new HeroBannerItem {
				SectionItemID = proto.section_item_id,
				UrlLink = proto.url_link,
				UrlImage = proto.url_image,
				Label = proto.label
			};
		}
	}
}
