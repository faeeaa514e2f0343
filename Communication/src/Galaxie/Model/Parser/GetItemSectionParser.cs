/*
 * Turns a GetItemSectionResponse into a SectionItemList for the ProtoParser pipeline. The section
 * header goes through SectionParser, each section item goes through SectionItemParser in server
 * order, and the items-truncated flag is copied last.
 */
namespace Communication.Galaxie.Model.Parser
{
    using System.Collections.Generic;
    using com.cyrodor.galaxie.api.proto;
    using Request.Parser;

    internal class GetItemSectionParser : ProtoParser<GetItemSectionResponse>
    {
        protected override DataModel Parse(GetItemSectionResponse response)
        {
            var serverResponse = new SectionItemList();

            var sectionParser = new SectionParser();
            Model.Section modelSection = sectionParser.Parse(response.section);
            serverResponse.Section = modelSection;

            var sectionItemParser= new SectionItemParser();
            List<GSectionItem> sItems = response.section_item;

            // Items are appended to the model's existing SectionItems list in response order; an
            // empty response list leaves it empty.
            foreach (GSectionItem section in sItems)
            {
                SectionItem serverSectionItems = sectionItemParser.Parse(section);
                serverResponse.SectionItems.Add(serverSectionItems);
            }

            serverResponse.ItemsTruncated = response.items_truncated;
            return serverResponse;
        }
    }
}
