/*
 * Joins highlight coordinate strings into one comma-separated string, for example ["3", "7", "12"]
 * becomes "3,7,12" and an empty list becomes "".
 */
namespace Communication.Galaxie.Model.Parser
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    public static class ParserHelper
    {
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Regression with latest FxCopCop")]
        public static string RetrieveHighlightCoordinates(IList<string> nameHighlightCoordinates)
        {
            var highlightPart = "";

            foreach (var part in nameHighlightCoordinates)
            {
                // A comma is added only once something has been accumulated, so no separator leads
                // the result.
                if (!string.IsNullOrEmpty(highlightPart))
                {
                    highlightPart += ",";
                }

                highlightPart += part;
            }

            return highlightPart;
        }
    }
}
