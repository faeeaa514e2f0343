/*
 * Turns a GArtist protobuf message into a Model.Artist. Plain fields are copied straight across,
 * while the highlight coordinates, like status and picture go through helper calls. Parse is
 * virtual, so a subclass can change the mapping.
 */
using System;

using com.cyrodor.galaxie.api.proto;

using Communication.Galaxie.Request;

namespace Communication.Galaxie.Model.Parser
{
    class Artist
    {
        public virtual Model.Artist Parse(GArtist proto)
        {
            Model.Artist result = new Model.Artist();
            result.Id = proto.id;
            result.Name = proto.name;
            result.NameHighlightCoordinates = ParserHelper.RetrieveHighlightCoordinates(proto.name_highlight_coordinates);
            result.KaraokeSongCount = proto.nb_karaoke;
            result.Biography = proto.biography;
            result.InfoNotAvailable = proto.info_not_available;
            // With no like status sent, it defaults to Unsetted.
            result.LikeStatus = proto.like_statusSpecified ? ProtobufUtil.ToGalaxieLikeStatus(proto.like_status) : LikeStatus.Unsetted;

            // Only the first picture is kept; with an empty picture list, Picture stays null.
            if (0 < proto.picture.Count)
            {
                result.Picture = new Image().Parse(proto.picture[0]);
            }

            return result;
        }
    }
}
