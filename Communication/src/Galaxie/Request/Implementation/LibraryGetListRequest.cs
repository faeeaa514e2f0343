/*
 * Builds the LibraryGetList proto request from the session token and a PaginatedListOption,
 * mapping the page index, page size, library sort criteria and optional data options into proto
 * fields.
 */
using System.Linq;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Request.Parameters;

namespace Communication.Galaxie.Request.Implementation;

internal class LibraryGetListRequest : BaseRequest
{
    public override Exclusivity Exclusivity => Exclusivity.None;
    public override string Path => "LibraryGetList";
    public override SequentialType SequentialType => SequentialType.NotSequential;
    /// <summary>
    /// Options must be non-null before GetData is called, because every proto field other than the
    /// token is read from it.
    /// </summary>
    public virtual PaginatedListOption Options { private get; set; }

    public override ProtoBuf.IExtensible GetData()
    {
        // Unlike the karaoke list requests, this request takes its page index from
        // Options.PageIndex, so callers can ask for pages after the first.
        var request = new com.cyrodor.galaxie.api.proto.LibraryGetListRequest
        {
            session_token = Token,
            pagination_params = new GPaginationParams { page_index = Options.PageIndex, page_size = Options.PageSize },
            sort_criteria = Options.SortCriteria.ToProtoLibraryGetListSortCriteria(),
        };
        if(Options.DataOption != null)
        {
            request.data_option.AddRange(Options.DataOption.Select(value => value.ToProtoDataOption()));
        }
        return request;
    } 
}
