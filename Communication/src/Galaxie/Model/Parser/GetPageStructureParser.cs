/*
 * Builds a PageCollection from a GetPageStructureResponse by copying its label. Every GSection is
 * then parsed with one reused SectionParser and appended to SectionList in server order.
 */
namespace Communication.Galaxie.Model.Parser
{
    using System.Collections.Generic;
    using com.cyrodor.galaxie.api.proto;
    using Request.Parser;

    internal class GetPageStructureParser : ProtoParser<GetPageStructureResponse>
    {
        protected override DataModel Parse(GetPageStructureResponse response)
        {
            var serverResponse = new PageCollection {Label = response.label};
            var sectionParser = new SectionParser();
            List<GSection> sections = response.section;

            foreach (GSection sec in sections)
            {
                Model.Section serverSections = sectionParser.Parse(sec);
                serverResponse.SectionList.Add(serverSections);
            }

            return serverResponse;
        }
    }
}
