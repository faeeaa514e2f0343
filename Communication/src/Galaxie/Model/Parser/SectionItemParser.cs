/*
 * Converts a section item into a SectionItem, copying its item type and parsing at most one
 * payload: hero banner, link or karaoke song.
 */
namespace Communication.Galaxie.Model.Parser
{
    using com.cyrodor.galaxie.api.proto;

    internal class SectionItemParser
    {
        public virtual SectionItem Parse(GSectionItem proto)
        {
            var model = new SectionItem
                            {
                                ItemType = proto.item_type
                            };
            // Payloads are checked in a fixed order and the first non-null one wins, so an item
            // carrying both a banner and a link gets only the banner. Only the karaoke branch sets
            // Type; with no payload, only ItemType is filled.
            if (proto.hero_banner_item != null)
            {
                var heroParser = new HeroBannerParser();
                model.HeroBanner = heroParser.Parse(proto.hero_banner_item);
            }
            else if (proto.link_item != null)
            {
                var linkItemParser = new LinkItemParser();
                model.LinkItem = linkItemParser.Parse(proto.link_item);
            }
            else if (proto.karaoke_item != null)
            {
                var karaokeSongParser = new KaraokeSongParser();
                model.KaraokeSong = karaokeSongParser.Parse(proto.karaoke_item);
                model.Type = SKItemType.KaraokeSong;
            }

            return model;
        }
    }
}
