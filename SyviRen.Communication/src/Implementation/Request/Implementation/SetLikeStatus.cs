/*
 * Builds the SetLikeStatus request, which sets a like status on one item identified by Id and
 * LikeableType. Each input is converted through ProtobufUtil, and the request asks for the
 * affected channels and several data options in the response. Requests of this kind share their
 * own sequencing type.
 */
using System;
using ProtoBuf;
using SyviRen.Communication.API;
using static com.cyrodor.galaxie.api.proto.GDataOption.Enum;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
  internal class SetLikeStatus : BaseRequest
  {
    private static readonly Uri PATH = new Uri("SetLikeStatus", UriKind.Relative);

    public SetLikeStatus(IParserFactory parserFactory, IErrorParser errorParser) : base(parserFactory, errorParser)
    {
    }

    public virtual string Id { private get; set; }

    public virtual LikeableType LikeableType { private get; set; }

    public virtual LikeStatus LikeStatus { private get; set; }

    public override Exclusivity GetExclusivity() => Exclusivity.None;

    public override RequestType GetRequestType() => RequestType.SetLikeStatus;

    public override SequentialType GetSequentialType() => SequentialType.Setlike;

    protected override IExtensible GetData() => (IExtensible) new com.cyrodor.galaxie.api.proto.SetLikeStatusRequest()
    {
      // The four data options ask for lyric line URIs, picture data, the profile list and the
      // mailing-list info to come back with the response.
      id = this.Id,
      like_status = ProtobufUtil.ToProtoLikeStatus(this.LikeStatus),
      likeable_type = ProtobufUtil.ToProtoLikeableType(this.LikeableType),
      session_token = this.Token,
      return_affected_channels = true,
      data_option = {
        data_option_lyrics_song_line_list_uri,
        data_option_picture_data,
        data_option_profile_list,
        data_option_marketing_mailing_list_subcription_info
      }
    };

    protected override Uri GetPath() => PATH;

    protected override bool IsSecurised() => false;

    /// <summary>
    /// After a reset, Id is empty, the status is Unsetted and the type is KaraokeSong until the
    /// caller sets new values.
    /// </summary>
    protected override void OnReset()
    {
      this.Id = "";
      this.LikeStatus = LikeStatus.Unsetted;
      this.LikeableType = LikeableType.KaraokeSong;
    }
  }
}
