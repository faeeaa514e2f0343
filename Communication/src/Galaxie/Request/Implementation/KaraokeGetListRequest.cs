/*
 * Builds the KaraokeGetList proto request. The three optional string filters are grouped into a
 * KaraokeSongFilter, and the sorting, page size and data options come from the
 * PaginatedListOption, which must be set before GetData runs.
 */
using System.Linq;
using Communication.Galaxie.Request.Parameters;

namespace Communication.Galaxie.Request.Implementation;

internal class KaraokeGetListRequest : BaseRequest
{
    public override Exclusivity Exclusivity => Exclusivity.None;

    public override string Path => "KaraokeGetList";

    public override SequentialType SequentialType => SequentialType.NotSequential;

    public string? EraCodeFilter { get; set; }
    public string? KaraokeGenreIdFilter { get; set; }
    public string? LanguageCodeFilter { get; set; }
    public PaginatedListOption Options { get; set; }

    public override ProtoBuf.IExtensible GetData()
    {
        // Only Options.PageSize is used here. The page index is always sent as 0, so this request
        // covers the first page.
        var paginationParams = new com.cyrodor.galaxie.api.proto.GPaginationParams
            { page_index = 0, page_size = Options.PageSize };

        // A KaraokeSongFilter object is always attached, even when all three filter values are
        // null.
        var request = new com.cyrodor.galaxie.api.proto.KaraokeGetListRequest
        {
            session_token = Token,
            filter = new com.cyrodor.galaxie.api.proto.KaraokeSongFilter
            {
                era_code = EraCodeFilter,
                karaoke_genre_id = KaraokeGenreIdFilter,
                language_code = LanguageCodeFilter
            },
            sort_criteria = Options.SortCriteria.ToProtoKaraokeSortCriteria(),
            pagination_params = paginationParams
        };
        // DataOption is optional; when it is null the data_option field stays empty.
        if (Options.DataOption != null)
        {
            var protoOptions = Options.DataOption
                .Select(value => value.ToProtoDataOption());

            request.data_option.AddRange(protoOptions);
        }
        return request;
    }
}
