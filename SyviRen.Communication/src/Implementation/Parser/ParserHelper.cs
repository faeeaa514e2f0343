/*
 * Joins strings with commas, adding a comma only once the result is non-empty, so ["1-3","5-7"]
 * gives "1-3,5-7" and ["","a"] gives "a".
 */
using System.Collections.Generic;
namespace SyviRen.Communication.Implementation.Parser
{
	public static class ParserHelper
	{
		public static string RetrieveHighlightCoordinates(IList<string> nameHighlightCoordinates)
		{
			var result = "";
			foreach (var nhc in nameHighlightCoordinates){
				if(!string.IsNullOrEmpty(result))
					result += ",";
				result += nhc;
			}
			return result;
		}
	}
}
