/*
 * Builds a KaraokeGetFilteredListInfoById proto request from four optional string filters and
 * optional data options. Unset filters reach the proto fields as null, and data options are
 * converted one by one into the repeated data_option field.
 */
using System.Collections.Generic;
using System.Linq;

namespace Communication.Galaxie.Request.Implementation;

internal class KaraokeGetFilteredListInfoByIdRequest  : BaseRequest
{
    public override Exclusivity Exclusivity => Exclusivity.None;
    public override string Path => "KaraokeGetFilteredListInfoById";
    public override SequentialType SequentialType => SequentialType.NotSequential;
    public string? ArtistGenreIdFilter { get; set; }
    public IEnumerable<DataOption>? DataOptions { get; set; }
    public string? EraCodeFilter { get; set; }
    public string? KaraokeGenreIdFilter { get; set; }
    public string? LanguageCodeFilter { get; set; }

    public override ProtoBuf.IExtensible GetData()
    {
        // ArtistGenreIdFilter goes to karaoke_artist_genre_id_filter, and the other three filters
        // map to the fields with matching names.
        var request = new com.cyrodor.galaxie.api.proto.KaraokeGetFilteredListInfoByIdRequest
        {
            session_token = Token,
            era_code_filter = EraCodeFilter,
            karaoke_genre_id_filter = KaraokeGenreIdFilter,
            language_code_filter = LanguageCodeFilter,
            karaoke_artist_genre_id_filter = ArtistGenreIdFilter
        };
        // A null DataOptions adds nothing, and so does an empty sequence.
        if (DataOptions != null)
        {
            var protoOptions = DataOptions
                .Select(value => value.ToProtoDataOption());

            request.data_option.AddRange(protoOptions);
        }

        return request;
    }
}
