/*
 * Parses the library list answer's single paginated list with a PaginatedListParser and returns
 * the model.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model.Parser;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class LibraryGetListParser : ProtoParser<LibraryGetListResponse>
	{
		protected override DataModel Parse(LibraryGetListResponse response)
		{
			Communication.Galaxie.Model.Parser.PaginatedListParser parser = new Communication.Galaxie.Model.Parser.PaginatedListParser();
			return parser.Parse(response.paginated_list);
		}
	}
}
