/*
 * Copies a proto section's id, labels, link, visibility, refresh and scroll flags into a Section,
 * and derives SectionType from the item type string.
 */
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API.Model;

namespace SyviRen.Communication.Implementation.Parser
{
	internal class SectionParser
	{
		public virtual Section Parse(GSection proto)
		{
			return new Section {
				SectionID = proto.section_id,
				Label = proto.label,
				UrlLink = proto.url_link,
				ItemType = proto.item_type,
				LinkLabel = proto.link_label,
				IsForceAlwaysVisible = proto.is_force_always_visible,
				IsForceAlwaysInvisible = proto.is_force_always_invisible,
				IsRefreshable = proto.is_refresheable,
				IsScrollable = proto.is_scrollable,
				SectionType = GetSectionType (proto.item_type)
			};
		}

		/// <summary>
		/// Matches the exact, case-sensitive item type string, so "LINK_ITEM" gives Link, while
		/// "link_item", null or any other value gives Unknown.
		/// </summary>
		private static SectionType GetSectionType(string itemType)
		{
			switch (itemType) {
			case "HERO_BANNER_ITEM":
				return SectionType.HeroBanner;
			case "CHANNEL_ITEM":
				return SectionType.Channel;
			case "LINK_ITEM":
				return SectionType.Link;
			case "KARAOKE_ITEM":
				return SectionType.KaraokeSong;
			default:
				return SectionType.Unknown;
			}
		}
	}
}
