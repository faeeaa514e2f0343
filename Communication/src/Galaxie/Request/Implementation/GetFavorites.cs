/*
 * Builds a GetFavorites request filtered by channel, like status and any number of likeable types,
 * with paging taken from a PaginatedListOption. Each value goes through its own ProtobufUtil
 * converter, and the request is marked Setlike-sequential.
 */
using System.Collections.Generic;
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Request.Parameters;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetFavorites : BaseRequest
  {
    public GetFavorites()
    {
      LikeableTypes = new List<LikeableType>();
    }
    
    /// <summary>
    /// Created empty in the constructor and filled by callers. Each entry becomes one likeable_type
    /// element, in list order, and an empty list adds none.
    /// </summary>
    public virtual IList<LikeableType> LikeableTypes { get; }

    public virtual string ChannelId { private get; set; }

    public virtual LikeStatus LikeStatus { private get; set; }

    /// <summary>
    /// A struct, so an unset Option is its default value: zero page size, zero page index, zero max
    /// item and a null DataOption. That default is passed as is to ToProtoParam.
    /// </summary>
    public virtual PaginatedListOption Option { private get; set; }

    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GetFavorites"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.Setlike; }
    }

    public override IExtensible GetData()
    {
      var lRequest = new GetFavoritesRequest
                     {
                       session_token          = Token,
                       channel_id             = ChannelId,
                       like_status            = ProtobufUtil.ToProtoLikeStatus(this.LikeStatus),
                       param                  = ProtobufUtil.ToProtoParam(Option)
                     };

      foreach (var lLikeableType in LikeableTypes)
      {
        lRequest.likeable_type.Add(ProtobufUtil.ToProtoLikeableType(lLikeableType));
      }

      return lRequest;
    }
  }
}
