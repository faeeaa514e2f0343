/*
 * Builds the protobuf payload for the KaraokeArtistGetList call from the session token, the
 * karaoke genre filter and a PaginatedListOption. GetData copies the genre filter and sort
 * criteria into a new proto request, attaches first-page pagination, and appends any requested
 * data options after converting each one through ToProtoDataOption.
 */
using System.Linq;
using Communication.Galaxie.Request.Parameters;

namespace Communication.Galaxie.Request.Implementation;

internal class KaraokeArtistGetListRequest : BaseRequest
{
    public override Exclusivity Exclusivity => Exclusivity.None;
    public override string Path => "KaraokeArtistGetList";
    public override SequentialType SequentialType => SequentialType.NotSequential;
    public string? EraCodeFilter { get; set; }
    public string? KaraokeGenreIdFilter { get; set; }
    public string? LanguageCodeFilter { get; set; }
    /// <summary>
    /// Options is read in GetData, so it must be set before the request is built.
    /// </summary>
    public PaginatedListOption Options { get; set; }

    public override ProtoBuf.IExtensible GetData()
    {
        // page_index is fixed at 0, so only the first page of Options.PageSize entries is
        // requested; Options.PageIndex is not read here.
        var paginationParams = new com.cyrodor.galaxie.api.proto.GPaginationParams()
            { page_index = 0, page_size = Options.PageSize};

        var request = new com.cyrodor.galaxie.api.proto.KaraokeArtistGetListRequest
        {
            session_token = Token,
            karaoke_genre_id_filter = KaraokeGenreIdFilter,
            sort_criteria = Options.SortCriteria.ToProtoKaraokeArtistSortCriteria(),
            pagination_params = paginationParams
        };
        // A null DataOption list leaves the repeated data_option field empty instead of failing.
        if (Options.DataOption != null)
        {
            var protoOptions = Options.DataOption
                .Select(value => value.ToProtoDataOption());

            request.data_option.AddRange(protoOptions);
        }
        return request;
    }
}
