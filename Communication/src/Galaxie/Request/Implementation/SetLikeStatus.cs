/*
 * Builds the SetLikeStatus proto request, which sets one like status on one item identified by Id
 * and LikeableType and asks for the affected channels and four fixed data options in return.
 */
using com.cyrodor.galaxie.api.proto;

namespace Communication.Galaxie.Request.Implementation
{
    internal class SetLikeStatus : BaseRequest
    {
        /// <summary>
        /// Id, LikeableType and LikeStatus are write-only from outside and are read only by
        /// GetData.
        /// </summary>
        public virtual string Id { private get; set; }

        public virtual LikeableType LikeableType { private get; set; }

        public virtual LikeStatus LikeStatus { private get; set; }

        public override Exclusivity Exclusivity => Exclusivity.None;

        public override string Path => "SetLikeStatus";

        public override SequentialType SequentialType => SequentialType.Setlike;

        public override ProtoBuf.IExtensible GetData()
        {
            // return_affected_channels is always true, and callers have no property to turn it
            // off.
            com.cyrodor.galaxie.api.proto.SetLikeStatusRequest request =
                new com.cyrodor.galaxie.api.proto.SetLikeStatusRequest
                {
                    id = Id,
                    like_status = LikeStatus.ToProtoLikeStatus(),
                    likeable_type = LikeableType.ToProtoLikeableType(),
                    session_token = Token,
                    return_affected_channels = true
                };
            // These four data options are always requested, in this order, whatever the item type.
            request.data_option.Add(GDataOption.Enum.UserGeneratedRatingInfo);
            request.data_option.Add(GDataOption.Enum.RatingUserStatistic);
            request.data_option.Add(GDataOption.Enum.MediaSetGroupingOnDemandAssetShortInfo);
            request.data_option.Add(GDataOption.Enum.ProfileListWithAddOns);
            return request;
        }
    }
}
