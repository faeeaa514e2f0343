/*
 * Builds a SectionItem from its proto by copying the item type and then parsing at most one
 * payload, checked in this order: hero banner, then link item, then karaoke song.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Parser
{
	internal class SectionItemParser
	{
		public virtual SectionItem Parse(GSectionItem proto)
		{

			var sectionItemObj = new SectionItem {
				ItemType = proto.item_type
			};

			if (proto.hero_banner_item != null) {
				var heroBannerParser = new HeroBannerParser ();
				sectionItemObj.HeroBanner = heroBannerParser.Parse (proto.hero_banner_item);
			} else if (proto.link_item != null) {
				var linkItemParser = new LinkItemParser ();
				sectionItemObj.LinkItem = linkItemParser.Parse (proto.link_item);
			} else if (proto.karaoke_item != null) {
				var songParser = new KaraokeSongParser ();
				sectionItemObj.KaraokeSong = songParser.Parse (proto.karaoke_item);
				// Only the karaoke branch sets Type; banners and links keep its default value.
				sectionItemObj.Type = SKItemType.KaraokeSong;
			}


			return sectionItemObj;
		}
	}
}
