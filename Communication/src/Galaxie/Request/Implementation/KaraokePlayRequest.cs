/*
 * Builds the KaraokePlay proto request for one song id, converting the mix type and theme enums
 * into their proto forms through ToProtoMixType and ToProtoThemeType.
 */
using Communication.Galaxie.Request.Parameters;

namespace Communication.Galaxie.Request.Implementation;

internal class KaraokePlayRequest : BaseRequest
{
    public override Exclusivity Exclusivity => Exclusivity.None;
    public override string Path => "KaraokePlay";
    public override SequentialType SequentialType => SequentialType.NotSequential;
    /// <summary>
    /// The id is copied into karaoke_id without any check, and a null id is passed through as it
    /// is.
    /// </summary>
    public string KaraokeID { get; set; }
    public KaraokeMixType MixType { get; set; }
    public KaraokeThemeType Theme { get; set; }

    public override ProtoBuf.IExtensible GetData()
    {
        var request = new com.cyrodor.galaxie.api.proto.KaraokePlayRequest
        {
            session_token = Token,
            karaoke_id = KaraokeID,
            mix_type = MixType.ToProtoMixType(),
            theme = Theme.ToProtoThemeType()
        };
        return request;
    }
}
