/*
 * Converts a protobuf artist message into the API artist model by copying its fields. The like
 * status is mapped only when the message specifies one; otherwise it falls back to the enum's zero
 * value. At most the first picture is parsed.
 */
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Parser
{
  internal class Artist
  {
    public virtual API.Model.Artist Parse(
      com.cyrodor.galaxie.api.proto.GArtist proto)
    {
      API.Model.Artist artist = new API.Model.Artist()
      {
        Id = proto.id,
        Name = proto.name,
        NameHighlightCoordinates = ParserHelper.RetrieveHighlightCoordinates(proto.name_highlight_coordinates),
        KaraokeSongCount = proto.nb_karaoke,
        Biography = proto.biography,
        InfoNotAvailable = proto.info_not_available,
        LikeStatus = (API.LikeStatus) (proto.like_statusSpecified
          ? (int) Request.ProtobufUtil.ToGalaxieLikeStatus(proto.like_status)
          : 0)
      };
      // Pictures after the first are ignored, and when the list is empty Picture stays unset.
      if (proto.picture.Count > 0)
        artist.Picture = new Image().Parse(proto.picture[0]);
      return artist;
    }
  }
}
