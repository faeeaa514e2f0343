/*
 * Copies a server section's identity, labels, link and visibility/refresh/scroll flags into a
 * Section model. It also derives SectionType from the item type string.
 */
namespace Communication.Galaxie.Model.Parser
{
    using com.cyrodor.galaxie.api.proto;

    internal class SectionParser
    {
        public virtual Model.Section Parse(GSection proto)
        {
            var model = new Model.Section
            {
                SectionID = proto.section_id,
                Label = proto.label,
                UrlLink = proto.url_link,
                ItemType = proto.item_type,
                LinkLabel = proto.link_label,
                IsForceAlwaysVisible = proto.is_force_always_visible,
                IsForceAlwaysInvisible = proto.is_force_always_invisible,
                IsRefreshable = proto.is_refresheable,
                IsScrollable = proto.is_scrollable,
                SectionType = GetSectionType(proto.item_type)
            };

            return model;
        }

        /// <summary>
        /// Exact, case-sensitive match of the server's item type text, for example "LINK_ITEM"
        /// gives Link.
        /// </summary>
        private static SectionType GetSectionType(string itemType)
        {
            switch (itemType)
            {
                case "HERO_BANNER_ITEM":
                    return SectionType.HeroBanner;
                case "CHANNEL_ITEM":
                    return SectionType.Channel;
                case "LINK_ITEM":
                    return SectionType.Link;
                case "KARAOKE_ITEM":
                    return SectionType.KaraokeSong;
                // Any other text, including null or different casing such as "link_item", gives
                // Unknown instead of throwing.
                default:
                    return SectionType.Unknown;
            }
        }
    }
}
